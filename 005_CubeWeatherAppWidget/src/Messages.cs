namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// NowcastMessage
    ///
    /// <summary>
    /// Represents the message to show a nowcast page at a position.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class NowcastMessage
    {
        public NowcastMessage(string url, int x, int y, int width, int height)
        {
            Url    = url;
            X      = x;
            Y      = y;
            Width  = width;
            Height = height;
        }

        public string Url { get; }
        public int X { get; }
        public int Y { get; }
        public int Width { get; }
        public int Height { get; }
    }

    /* --------------------------------------------------------------------- */
    ///
    /// TasktrayMessage
    ///
    /// <summary>
    /// Represents the message to notify by the balloon of the tasktray.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class TasktrayMessage<T>
    {
        public TasktrayMessage(T content, string title, string notification)
        {
            Content      = content;
            Title        = title;
            Notification = notification;
        }

        public T Content { get; }
        public string Title { get; }
        public string Notification { get; }
    }

    /* --------------------------------------------------------------------- */
    ///
    /// CommandMessage
    ///
    /// <summary>
    /// Represents the message of a command to the windows.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class CommandMessage
    {
        public CommandMessage(string command) { Command = command; }
        public string Command { get; }
    }
}
