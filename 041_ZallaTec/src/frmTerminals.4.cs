namespace ZallaTec
{
    public partial class frmTerminals : TelneBex.Forms.StandardFormWithTabTemplate
    {
    }
}
