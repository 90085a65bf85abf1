namespace Albeza
{
    public enum EaseType
    {
        QUAD_OUT,
        CUBIC_IN,
        CUBIC_OUT,
        CUBIC_IN_OUT,
        QUINT_OUT,
        BACK_OUT,
    }
}
