// Stand-in for the HOTween tween library: the scripts import its namespace and call nothing in
// it, so the namespace holds one empty class.
namespace Holoville.HOTween
{
    public static class HOTween
    {
    }
}
