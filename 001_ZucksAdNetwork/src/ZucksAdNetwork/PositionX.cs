namespace ZucksAdNetwork {

/// <summary>
/// Position x.
/// </summary>
public enum PositionX {
    /// <summary>
    /// 左
    /// </summary>
    LEFT,
    /// <summary>
    /// 中央
    /// </summary>
    CENTER,
    /// <summary>
    /// 右
    /// </summary>
    RIGHT
}
}
