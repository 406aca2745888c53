namespace DalnoDex
{
    public enum TypeOfAmountCode
    {
        Unspecified = 0,
        ACTL, // authorised total amount
        ESTM, // estimated amount
        MAXI, // maximum amount authorised
        DFLT, // default amount displayed
        RPLT, // replenish
        INCR, // increment / decrement
        DECR, // increment / decrement
        RESD, // residual
    }

}
