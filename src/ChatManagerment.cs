using System.Text.RegularExpressions;

public class ChatManagerment
{
    public const int CHANNEL_GUILD = 2;

    public static ChatManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<ChatManagerment>(); }
    }

    public string getChatType(int channel)
    {
        return LanguageConfigManager.Instance.getLanguage("chatChannel" + channel);
    }

    /// <summary>
    /// The sender's guild job after the name, in the guild channel only; else empty.
    /// </summary>
    public string getJobForChat(Chat chat)
    {
        return chat.channelType == CHANNEL_GUILD && chat.job > 0 ? LanguageConfigManager.Instance.getLanguage("chatJob" + chat.job) : "";
    }

    /// <summary>
    /// The text to show, its links' words coloured.
    /// </summary>
    public string initStringForSS(Chat chat)
    {
        return Regex.Replace(chat.content, @"\[url=([^\]]*)\](.*?)\[/url\]", "[url=$1][3cb4ff]$2[-][/url]");
    }
}
