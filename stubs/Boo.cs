// Replacement for the one call the scripts make into Boo's runtime (UnityScript's string +).
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
    }
}
