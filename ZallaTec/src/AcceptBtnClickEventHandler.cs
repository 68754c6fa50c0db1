/*
 * Delegate that receives the CheckColumn array when the accept button is clicked.
 */
using BrabeTro;

namespace ZallaTec
{
    public delegate void AcceptBtnClickEventHandler(CheckColumn[] columns);
}
