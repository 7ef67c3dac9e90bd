using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Интерфейс, описывающий основных элементов справочников, которые имеют код, краткое имя и
/// подробное описание
/// </summary>
public interface IBasicNameDescriptionRecord : IBasicNamedRecord
{
    /// <summary>
    /// Подробное описание методики
    /// </summary>
     string Description { get; set; }
}

/// <summary>
/// Интерфейс, описывающий основных элементов справочников, которые имеют код и краткое имя
/// </summary>
public interface IBasicNamedRecord : IBasicRecord
{
    /// <summary>
    /// Краткое имя (обозначение)
    /// </summary>
    string Name { get; set; }
}

/// <summary>
/// Интерфейс, описывающий основных элементов справочников, которые имеют код.
/// </summary>
public interface IBasicRecord:IActiveRecord {
    /// <summary>
    /// Код для группировки крупных объектов
    /// </summary>
    long Id { get; set; }
}
