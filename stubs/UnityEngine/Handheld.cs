// Stand-in for Unity's Handheld: there is no movie player here, so playing a movie only logs its file.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode
    {
        Full,
    }

    public enum FullScreenMovieScalingMode
    {
        AspectFill,
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string p_path, Color p_backgroundColor, FullScreenMovieControlMode p_controlMode, FullScreenMovieScalingMode p_scalingMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie " + p_path);
        }
    }
}
