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
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastMessage
        ///
        /// <summary>
        /// Initializes a new instance of the NowcastMessage class with the
        /// specified page, position and size.
        /// </summary>
        ///
        /// <param name="url">URL of the nowcast page.</param>
        /// <param name="x">X-coordinate of the window.</param>
        /// <param name="y">Y-coordinate of the window.</param>
        /// <param name="width">Width of the window.</param>
        /// <param name="height">Height of the window.</param>
        ///
        /* ----------------------------------------------------------------- */
        public NowcastMessage(string url, int x, int y, int width, int height)
        {
            Url    = url;
            X      = x;
            Y      = y;
            Width  = width;
            Height = height;
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Url
        ///
        /// <summary>
        /// Gets the URL of the nowcast page.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Url { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// X
        ///
        /// <summary>
        /// Gets the x-coordinate of the window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int X { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Y
        ///
        /// <summary>
        /// Gets the y-coordinate of the window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Y { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Width
        ///
        /// <summary>
        /// Gets the width of the window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Width { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Height
        ///
        /// <summary>
        /// Gets the height of the window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Height { get; }

        #endregion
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
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// TasktrayMessage
        ///
        /// <summary>
        /// Initializes a new instance of the TasktrayMessage class with the
        /// specified content, title and notification.
        /// </summary>
        ///
        /// <param name="content">Content that a click on the balloon acts on.</param>
        /// <param name="title">Title of the balloon.</param>
        /// <param name="notification">Text of the balloon.</param>
        ///
        /* ----------------------------------------------------------------- */
        public TasktrayMessage(T content, string title, string notification)
        {
            Content      = content;
            Title        = title;
            Notification = notification;
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Content
        ///
        /// <summary>
        /// Gets the content that a click on the balloon acts on.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public T Content { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Title
        ///
        /// <summary>
        /// Gets the title of the balloon.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Title { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Notification
        ///
        /// <summary>
        /// Gets the text of the balloon.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Notification { get; }

        #endregion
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
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// CommandMessage
        ///
        /// <summary>
        /// Initializes a new instance of the CommandMessage class with the
        /// specified command.
        /// </summary>
        ///
        /// <param name="command">Name of the command.</param>
        ///
        /* ----------------------------------------------------------------- */
        public CommandMessage(string command) { Command = command; }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Command
        ///
        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Command { get; }

        #endregion
    }
}
