namespace Albeza
{
    public enum FadeScreenType
    {
        FADE_OUT_BLACK,
    }
}
