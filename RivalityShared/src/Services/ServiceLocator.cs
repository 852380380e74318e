/*
 * Holds one static, settable Service per type argument T; an unset slot holds default(T).
 */
namespace Rivality.Shared.Services
{
    public class ServiceLocator<T>
    {
        public static T Service { get; set; }
    }
}
