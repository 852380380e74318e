/*
 * Two request methods: Get as 0 and Post as 1.
 */
namespace Rivality.Shared.Enums
{
    public enum RequestMethod
    {
        Get,
        Post
    }
}
