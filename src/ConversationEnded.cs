/// <summary>
/// Empty payload carried by the conversation-ended event; it holds no data.
/// </summary>
public class ConversationEnded
{
}
