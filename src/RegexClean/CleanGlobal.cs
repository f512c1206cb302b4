/*
 * Declares an internal class, CleanGlobal, that has no members.
 */
namespace RegexClean {
    class CleanGlobal {
    }
}
