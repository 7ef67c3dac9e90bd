using DataAccess.Enums;

namespace DataAccess;

/// <summary>
/// Класс для транспортировки данных
/// </summary>
public static class Environment {
    /// <summary>
    /// Id пользователя
    /// </summary>
    public static long UserId { get; set; }

    /// <summary>
    /// Инфо пользователя
    /// </summary>
    public static string UserInfo { get; set; }

    /// <summary>
    /// Права пользователя
    /// </summary>
    public static UserRights AccessLevel { get; set; }
}
