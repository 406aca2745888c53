namespace DalnoDex
{
    public enum UnitOfMeasureCode
    {
        Unspecified = 0,
        PIEC, // number of pieces
        TONS, // tons
        FOOT, // feet
        GBGA, // gallon (British Imperial Standard)
        USGA, // gallon (United States Standard)
        GRAM, // gram
        INCH, // inch
        KILO, // kilogram (kg)
        PUND, // pound
        METR, // meter
        CMET, // centimeter
        MMET, // millimeter
        LITR, // liter
        CELI, // celsius
        MILI, // milliliter
        GBOU, // ounce (UK)
        USOU, // ounce (US)
    }
}
