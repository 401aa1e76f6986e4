/// <summary>
/// Exposes settable current and previous session ids and a read-only watch flag.
/// </summary>
public interface ISessionContainer
{
    string CurrentSessionId { get; set; }
    string PreviousSessionId { get; set; }
    bool EnforceSessionWatch { get; }
}
