namespace DalnoDex
{
    public enum TransactionType
    {
        Unspecified = 0,
        SCDP, // sales chip & pin
        QRCP, // qr code payment
        CSHP, // cash payment
        HCEP, // host card emulation payment
        CRDP, // credit payment
        RFND, // refund
        SCDR, // sales chip & signature
        PCDR, // pre-authorized chip & signature
        CSHB, // cash back
        RESA, // reservation
        SCPP, // pre-authorized chip & pin
        PCPP, // pre-authorized pin
        CACT, // activation card
        CASH_RFND, //refund
    }

}
