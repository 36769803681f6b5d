/*
 * Callback types report success plus raw text, optional error, or JSON.
 */
namespace Rest {
    public delegate void HTTPRequestCallback (bool success, string responseData, string errorMessage = null);
    public delegate void SynergyIntegratorCallback (bool success, JSONObject json);
}
