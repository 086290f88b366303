// Stand-in for the Code Contracts binary rewriter (ccrewrite), which no package registry serves.
// Without the rewriter the framework's Contract.Requires<TException> fails in every call, even when
// the condition holds; this class, compiled into each assembly, takes its place there and does what
// the rewritten code does. Ensures and Invariant stay conditional on CONTRACTS_FULL, as in the
// framework, so their calls are dropped.
namespace System.Diagnostics.Contracts {
    internal static class Contract {
        public static void Requires<TException>(bool condition) where TException : Exception, new() {
            if(!condition) {
                throw new TException();
            }
        }

        [Conditional("CONTRACTS_FULL")]
        public static void Ensures(bool condition) {}

        [Conditional("CONTRACTS_FULL")]
        public static void Invariant(bool condition) {}

        public static T Result<T>() {
            return default(T);
        }
    }
}
