// Stand-in data for the AST/RCS code-history server behind IAstRcsWcfSvc: $/Calculator/Main/Calculator.cs at changeset 1057.
using System;

namespace Calculator
{
    /// <summary>
    /// Integer arithmetic.
    /// </summary>
    public class Calculator
    {
        public Calculator()
        {
            OperationCount = 0;
        }

        /// <summary>
        /// How many operations this instance has carried out.
        /// </summary>
        public int OperationCount { get; private set; }

        public int Add(int a, int b)
        {
            OperationCount++;
            return checked(a + b);
        }

        // Todo: handle overflow like Add #prio(2) | DEVTEAM/pmarek 2014-03-12T14:38:00.0000000Z
        public int Subtract(int a, int b)
        {
            OperationCount++;
            return a - b;
        }

        public int Multiply(int a, int b)
        {
            return a * b;
        }
    }
}
