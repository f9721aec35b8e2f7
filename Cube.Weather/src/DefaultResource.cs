namespace Cube.Weather
{
    /* ................................................................... */
    /// <summary>
    /// 天候状態を表す列挙型です。
    /// </summary>
    /* ................................................................... */
    public enum Kind
    {
        /// <summary>晴れ</summary>
        Fair = 10,

        /// <summary>くもり</summary>
        Cloudy = 20,

        /// <summary>雨</summary>
        Rainy = 30,

        /// <summary>雪</summary>
        Snowy = 50,

        /// <summary>不明</summary>
        Unknown = 255
    }

    /* ................................................................... */
    /// <summary>
    /// 風向を表す列挙型です。
    /// </summary>
    /* ................................................................... */
    public enum WindDirection
    {
        /// <summary>静穏</summary>
        None = 0,

        /// <summary>北北東</summary>
        NorthNorthEast = 1,

        /// <summary>北東</summary>
        NorthEast = 2,

        /// <summary>東北東</summary>
        EastNorthEast = 3,

        /// <summary>東</summary>
        East = 4,

        /// <summary>東南東</summary>
        EastSouthEast = 5,

        /// <summary>南東</summary>
        SouthEast = 6,

        /// <summary>南南東</summary>
        SouthSouthEast = 7,

        /// <summary>南</summary>
        South = 8,

        /// <summary>南南西</summary>
        SouthSouthWest = 9,

        /// <summary>南西</summary>
        SouthWest = 10,

        /// <summary>西南西</summary>
        WestSouthWest = 11,

        /// <summary>西</summary>
        West = 12,

        /// <summary>西北西</summary>
        WestNorthWest = 13,

        /// <summary>北西</summary>
        NorthWest = 14,

        /// <summary>北北西</summary>
        NorthNorthWest = 15,

        /// <summary>北</summary>
        North = 16,

        /// <summary>無効</summary>
        Invalid = 254,

        /// <summary>不明</summary>
        Unknown = 255
    }

    /* ................................................................... */
    /// <summary>
    /// 風速を表す列挙型です。
    /// </summary>
    /* ................................................................... */
    public enum WindSpeed
    {
        /// <summary>弱</summary>
        Weak = 1,

        /// <summary>やや強</summary>
        Medium = 2,

        /// <summary>強</summary>
        Strong = 3,

        /// <summary>非常に強</summary>
        Ultimate = 4,

        /// <summary>不明</summary>
        Unknown = 255
    }
}
