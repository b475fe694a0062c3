/*
 * Lists two choices: match on width or match on height.
 */
namespace Utils
{
    public enum PerfectPixelCamera2DBehaviour
    {
        MatchOnWidth,
        MatchOnHeight,
    }
}
