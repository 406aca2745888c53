/*
 * A pre-auth completion result that adds no members to BasePreAuthResult.
 */
namespace DalnoDex
{
    public sealed class PreAuthCompletionResult : BasePreAuthResult
    {
    }
}
