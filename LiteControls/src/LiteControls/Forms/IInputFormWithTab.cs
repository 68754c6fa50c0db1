namespace LiteControls.Forms
{
    public partial class IInputFormWithTab : InputForm
	{	
	}
}
