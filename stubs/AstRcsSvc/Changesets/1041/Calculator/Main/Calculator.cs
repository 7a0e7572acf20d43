// Stand-in data for the AST/RCS code-history server behind IAstRcsWcfSvc: $/Calculator/Main/Calculator.cs at changeset 1041.
using System;

namespace Calculator
{
    /// <summary>
    /// Integer arithmetic.
    /// </summary>
    public class Calculator
    {
        public int Add(int a, int b)
        {
            return a + b;
        }

        public int Multiply(int a, int b)
        {
            return a * b;
        }
    }
}
