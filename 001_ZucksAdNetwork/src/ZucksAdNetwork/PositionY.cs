namespace ZucksAdNetwork {

/// <summary>
/// Position y.
/// </summary>
public enum PositionY {
    /// <summary>
    /// 上
    /// </summary>
    TOP,
    /// <summary>
    /// 中央
    /// </summary>
    MIDDLE,
    /// <summary>
    /// 下
    /// </summary>
    BOTTOM
}
}
