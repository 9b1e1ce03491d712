/*
 * Declares two enum values, Selective and Fullscreen, for choosing a glow kind.
 */
namespace CALNELIA.Glow
{

    public enum GlowType
    {
        Selective,
        Fullscreen
    }
}
