/*
 * Turns actions of one to four parameters into parameterless actions by capturing the given
 * arguments in a closure, so the call can be handed on and invoked later with no arguments.
 */
using System;

namespace SynoVex.Utility.Extensions
{
    public static class ActionExtensions
    {
        // source: http://stackoverflow.com/questions/4730848/changing-delegate-target
        // http://stackoverflow.com/questions/12473562/how-to-uncurry-a-function-in-c-sharp
        public static Action BindArgument<T>(this Action<T> action, T argument)
        {
            // The argument is captured at binding time, not at invocation; for a reference type,
            // later changes to that object are still seen when the action runs.
            return () => action.Invoke(argument);
        }
        public static Action BindArguments<T1, T2>(this Action<T1, T2> action, T1 argument1, T2 argument2)
        {
            return () => action.Invoke(argument1, argument2);
        }
        public static Action BindArguments<T1, T2, T3>(this Action<T1, T2, T3> action, T1 argument1, T2 argument2, T3 argument3)
        {
            return () => action.Invoke(argument1, argument2, argument3);
        }
        public static Action BindArguments<T1, T2, T3, T4>(this Action<T1, T2, T3, T4> action, T1 argument1, T2 argument2, T3 argument3, T4 argument4)
        {
            return () => action.Invoke(argument1, argument2, argument3, argument4);
        }
    }
}
