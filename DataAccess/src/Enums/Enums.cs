/*
 * Exposes the values of several enums as static arrays. Each getter calls Enum.GetValues again, so
 * every read returns a new array, and callers may change it without affecting others.
 */
using System;

namespace DataAccess.Enums;

public class Enums {
    /// <summary>
    /// Права пользователя
    /// </summary>
    public static Array UserRights {
        // The array's elements are UserRights values, but the property is typed as Array, so
        // callers must cast them.
        get {return Enum.GetValues(typeof(UserRights)); }
    }

    /// <summary>
    /// Пол пациента
    /// </summary>
    public static Array Sex {
        get {return Enum.GetValues(typeof(Sex)); }
    }

    public static Array MethodicStatus {
        get {return Enum.GetValues(typeof(MethodicStatus)); }
    }

    /// <summary>
    /// Действия пользователя
    /// </summary>
    public static Array UserAction {
        get {return Enum.GetValues(typeof(UserAction)); }
    }

    public static Array SerieStatus {
        get {return Enum.GetValues(typeof(SerieStatus)); }
    }

    public static Array OrderRepeatReason {
        get { return Enum.GetValues(typeof(OrderRepeatReason)); }
    }
}
