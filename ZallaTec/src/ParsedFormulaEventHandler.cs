/*
 * Handler for parsed formulas, receiving a token string and an index.
 */
namespace ZallaTec
{
	public delegate void ParsedFormulaEventHandler(string szTokens, int nIdx);
}
