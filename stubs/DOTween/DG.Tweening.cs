// Stand-in for the DOTween library: the scripts name its namespace in `using` lines only.
namespace DG.Tweening { }
