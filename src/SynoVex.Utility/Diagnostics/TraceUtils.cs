/*
 * Pushes a named logical operation onto the trace correlation stack and returns a disposable scope
 * that pops it again, meant for a using block so nested operations unwind in reverse order. On
 * disposal the scope checks the top of the stack first and pops it only when it matches; otherwise
 * it writes a trace error and leaves the stack as it is.
 */
using System.Diagnostics;

namespace SynoVex.Utility.Diagnostics
{
    public static class TraceUtils
    {
        public static LogicalOperationScope NewScope(string operation)
        {
            Trace.CorrelationManager.StartLogicalOperation(operation);
            return new LogicalOperationScope(operation);
        }

        public sealed class LogicalOperationScope : System.IDisposable
        {
            private readonly string m_Operation;

            public LogicalOperationScope(string operation)
            {
                m_Operation = operation;
            }

            public void Dispose()
            {
                var correlationManager = Trace.CorrelationManager;
                var operationStack = correlationManager.LogicalOperationStack;

                if (operationStack.Count == 0)
                {
                    Trace.TraceError(@"Trace.CorrelationManager.LogicalOperationStack empty!: expected ""{0}""", m_Operation);
                    return;
                }

                // A non-string entry on the stack yields null here and so counts as a mismatch.
                var currentOperation = operationStack.Peek() as string;
                if (currentOperation == m_Operation)
                {
                    correlationManager.StopLogicalOperation();
                }
                else
                {
                    Trace.TraceError(@"Trace.CorrelationManager.LogicalOperationStack mismatch!: expected ""{0}"", actual ""{1}""", m_Operation, currentOperation);
                }
            }
        }
    }
}
