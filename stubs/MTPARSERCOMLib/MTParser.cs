// Stand-in for MTParser's MTParser (MTPARSERCOMLib): compiles and evaluates a formula with its variables.
// The parsing and arithmetic are handed on to the served NCalc package; a formula's unknown names are its variables.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NCalc;

namespace MTPARSERCOMLib
{
    public class MTParser
    {
        private readonly Dictionary<string, double> m_vars = new Dictionary<string, double>();
        private readonly Queue<KeyValuePair<string, string>> m_errors = new Queue<KeyValuePair<string, string>>();
        private Expression m_expression;
        private List<string> m_usedVars = new List<string>();

        /// <summary>Non-zero lets compile take a formula's unknown names as new variables; zero makes them errors.</summary>
        public short autoVarDefinitionEnabled { get; set; }

        public double evaluate(string expression)
        {
            compile(expression);
            return evaluateCompiled();
        }

        public void compile(string expression)
        {
            m_expression = null;
            m_usedVars = new List<string>();
            Expression parsed = new Expression(expression ?? string.Empty);
            try
            {
                m_usedVars = parsed.GetParameterNames();
            }
            catch (Exception e)
            {
                throw Fail("syntaxError", e.Message);
            }
            if (parsed.HasErrors())
                throw Fail("syntaxError", parsed.Error?.Message ?? "syntax error");
            foreach (string name in m_usedVars)
            {
                if (autoVarDefinitionEnabled == 0 && !m_vars.ContainsKey(name))
                    throw Fail("undefinedVar", "Undefined variable: " + name);
            }
            m_expression = parsed;
        }

        public int getNbUsedVars() => m_usedVars.Count;

        public string getUsedVar(int index) => m_usedVars[index];

        public void redefineVar(IMTVariable variable)
        {
            m_vars[variable.getName()] = variable.evaluate();
        }

        public double evaluateCompiled()
        {
            if (m_expression == null)
                throw Fail("notCompiled", "No formula is compiled.");
            foreach (string name in m_usedVars)
            {
                if (!m_vars.TryGetValue(name, out double value))
                    throw Fail("undefinedVar", "Undefined variable: " + name);
                m_expression.Parameters[name] = value;
            }
            try
            {
                return Convert.ToDouble(m_expression.Evaluate());
            }
            catch (Exception e)
            {
                throw Fail("evaluationError", e.Message);
            }
        }

        /// <summary>Fills data with the oldest error not yet read, or with the id "ok" when none is left.</summary>
        public void getLastExcep(MTExcepData data)
        {
            if (m_errors.Count == 0)
                data.Set("ok", string.Empty);
            else
            {
                KeyValuePair<string, string> error = m_errors.Dequeue();
                data.Set(error.Key, error.Value);
            }
        }

        private COMException Fail(string id, string description)
        {
            m_errors.Enqueue(new KeyValuePair<string, string>(id, description));
            return new COMException(description);
        }
    }
}
