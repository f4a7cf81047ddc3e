/*
 * Names four equation variants, numbered 0 to 3 in declaration order.
 */
namespace MSTRANS
{
    public enum Equations
    {
        IXSAVIO_EQUATION_I,
        IXSAVIO_EQUATION_ITC,
        IXSAVIO_EQUATION_INL,
        IXSAVIO_EQUATION_INLT,
    }
}
