/*
 * Serializable request shape: call type, service name and nested parameters.
 */
using Newtonsoft.Json;

public class CoreprintPayload
{
    public string callType { get; set; }
    public string serviceCall { get; set; }
    public CoreprintPostParams postParams { get; set; }

}
