/*
 * Callback signature that receives one typed SDK result implementing IResult.
 */
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
