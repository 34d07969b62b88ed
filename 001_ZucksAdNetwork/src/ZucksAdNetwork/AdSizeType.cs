namespace ZucksAdNetwork {

/// <summary>
/// Ad size type.
/// </summary>
public enum AdSizeType {
    /// <summary>
    /// No explicit values, so reordering changes the numbers behind each size.
    /// </summary>
    BANNER,
    DOUBLE_BANNER,
    RECTANGLE_BANNER
}
}
