/*
 * Evaluates arithmetic formulas and checks that they are valid, using the MTParser COM library.
 * EvaluateExpression rewrites division by a literal zero and then evaluates the text directly.
 * ValidateExpression compiles the formula with automatic variables enabled, gives every variable a
 * value and runs the compiled formula. Any failure is turned into text by GetLastExcepText and
 * stored in IDB.Err.Description.
 */
using System;
using System.Text.RegularExpressions;
using MTPARSERCOMLib;
using BD;

namespace TelneBex
{
    public class FormulaParser
    {
        private const string m_szTypeName = "ZallaTec.FormulaParser";
        public static double EvaluateExpression(string szExp)
        {
            MTParser parser = new MTParser();
            double lMResult = 0.0;

            // "/0" that is not followed by a digit or a dot becomes "*0", so "10/0+1" evaluates to
            // 0+1 = 1 instead of dividing by zero. "x/0.5" and "x/05" are left as they are.
            szExp = Regex.Replace(szExp, @"/0(?![.\d])", "*0");

            lMResult = parser.evaluate(szExp);
            return lMResult;
        }
        public static bool ValidateExpression(string szExp)
        {
            
            MTParser parser = new MTParser();
            // With automatic variable definition on, unknown names compile as variables instead of
            // failing, so only the syntax and the evaluation are tested.
            parser.autoVarDefinitionEnabled = (short)1;
            bool bRet = true;
            try
            {
                parser.compile(szExp);

                MTDouble[] mtVars = new MTDouble[parser.getNbUsedVars()];
                for (int i = 0; i < parser.getNbUsedVars(); i++)
                {
                    mtVars[i] = new MTDouble();
                    // Each used variable is given -2.0 so that the trial evaluation has a concrete
                    // value for every name.
                    mtVars[i].create(parser.getUsedVar(i), -2.0);
                    parser.redefineVar(mtVars[i] as IMTVariable);
                }

                parser.evaluateCompiled();
            }
            catch (Exception)
            {
                // The exception is not rethrown; callers get false and read the reason from
                // IDB.Err.Description.
                BD.IDB.Err.Description = GetLastExcepText(parser);
                bRet = false;
            }
            return bRet;
        }

        private static string GetLastExcepText(MTPARSERCOMLib.MTParser parser) 
        {
            string lRetVal = "";
            
            string szTemp = "";
            MTPARSERCOMLib.MTExcepData mtExcep = new MTPARSERCOMLib.MTExcepData();

            // Pulls queued parser errors one at a time, one per line, until getLastExcep reports
            // the ID "ok". The loop ends only when that ID appears.
            do
            {
                parser.getLastExcep(mtExcep);
                if (mtExcep.getID() != "ok")
                {
                    szTemp += mtExcep.getDescription();
                    szTemp += Environment.NewLine;
                }
            }
            while (mtExcep.getID() != "ok");

            lRetVal = szTemp;

            return lRetVal;
        }
    }
}
