/*
 * Reversal result type that adds nothing to the fields inherited from BaseFinancialResult.
 */
using DalnoDex.Internal;

namespace DalnoDex;

public sealed class ReversalResult : BaseFinancialResult
{
}
