/*
 * Five host choices, numbered 0 to 4; the example scene picks ServiceFabricLocal.
 */
namespace Rivality.Shared.Enums
{
    /// <summary>
    /// Keys of GameSettings.AzureHostnames.
    /// </summary>
    public enum AzureHost
    {
        ServiceFabricLocal,
        ServiceFabricDevelop,
        ServiceFabricProduction,
        ServiceFabricLocalHttps,
        Caldatia
    }
}
