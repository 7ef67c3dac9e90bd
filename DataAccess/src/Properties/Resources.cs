namespace DataAccess.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created lazily on first use and cached. The check is not locked,
                // so two threads may each build one, and the last one assigned is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataAccess.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // A null culture makes GetString use the current thread UI culture. Setting this
                // overrides the culture for every lookup in this class.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Действия при запуске ПЦР с одним интервалом времени
        /// между тестами.
        /// </summary>
        public static string DeviceTaskActionDescr {
            get {
                // Every property reads by key. A key missing from the resx returns null rather
                // than throwing.
                return ResourceManager.GetString("DeviceTaskActionDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание записи о действиях пользователя с задаением.
        /// </summary>
        public static string DeviceTaskActionDetails {
            get {
                return ResourceManager.GetString("DeviceTaskActionDetails", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Статус методики для образца не рассчитан, так как незагружен результат ПЦР.
        /// </summary>
        public static string DeviceTaskMethodicStatus_CannotBeCalculated {
            get {
                return ResourceManager.GetString("DeviceTaskMethodicStatus_CannotBeCalculated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возникла ошибка при вычислении статуса методик для образца.
        /// </summary>
        public static string DeviceTaskMethodicStatus_ErrorOnCalculate {
            get {
                return ResourceManager.GetString("DeviceTaskMethodicStatus_ErrorOnCalculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возникла ошибка при подготовке данных.
        /// </summary>
        public static string DeviceTaskMethodicStatus_ErrorOnFilter {
            get {
                return ResourceManager.GetString("DeviceTaskMethodicStatus_ErrorOnFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возникла ошибка при подготовке данных для вычисления статуса методик.
        /// </summary>
        public static string DeviceTaskMethodicStatus_ErrorOnGetProcessedResults {
            get {
                return ResourceManager.GetString("DeviceTaskMethodicStatus_ErrorOnGetProcessedResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Определено кол-во зеленных методик
        ///так как ни одной красной не найдено.
        /// </summary>
        public static string DeviceTaskMethodicStatus_Green {
            get {
                // The Green, Red and Yellow texts describe thresholds on unconfirmed result
                // counts, which must stay consistent with the code that computes
                // DeviceTaskMethodicStatus.
                return ResourceManager.GetString("DeviceTaskMethodicStatus_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Определено кол-во красных методик
        ////"Кол-во не подтв. результатов 2"<= 2.
        /// </summary>
        public static string DeviceTaskMethodicStatus_Red {
            get {
                return ResourceManager.GetString("DeviceTaskMethodicStatus_Red", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возникла неизвестная ошибка при вычислении статуса методик для образца.
        /// </summary>
        public static string DeviceTaskMethodicStatus_UnknownError {
            get {
                return ResourceManager.GetString("DeviceTaskMethodicStatus_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Определено кол-во желтых методик
        /// 2<"Кол-во не подтв. результатов 2"<= 4.
        /// </summary>
        public static string DeviceTaskMethodicStatus_Yellow {
            get {
                return ResourceManager.GetString("DeviceTaskMethodicStatus_Yellow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сожжена.
        /// </summary>
        public static string DeviceTaskStatus_Burned {
            get {
                return ResourceManager.GetString("DeviceTaskStatus_Burned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загружены результаты.
        /// </summary>
        public static string DeviceTaskStatus_Checked {
            get {
                return ResourceManager.GetString("DeviceTaskStatus_Checked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка во время выполнения.
        /// </summary>
        public static string DeviceTaskStatus_ErrorOnRun {
            get {
                return ResourceManager.GetString("DeviceTaskStatus_ErrorOnRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ожидает выполнения.
        /// </summary>
        public static string DeviceTaskStatus_New {
            get {
                return ResourceManager.GetString("DeviceTaskStatus_New", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Активная.
        /// </summary>
        public static string MethodicStatus_Active {
            get {
                return ResourceManager.GetString("MethodicStatus_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новая.
        /// </summary>
        public static string MethodicStatus_New {
            get {
                return ResourceManager.GetString("MethodicStatus_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Исключена производителем.
        /// </summary>
        public static string MethodicStatus_DeletedByManufacturer {
            get {
                return ResourceManager.GetString("MethodicStatus_DeletedByManufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не активная.
        /// </summary>
        public static string MethodicStatus_Disabled {
            get {
                return ResourceManager.GetString("MethodicStatus_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новая помечена для удаления.
        /// </summary>
        public static string MethodicStatus_WaitForDelete {
            get {
                return ResourceManager.GetString("MethodicStatus_WaitForDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказ с ид. {0} участвует в задании. Действие отменено.
        /// </summary>
        public static string OrderHasTaskReference {
            get {
                // This is a format string with one placeholder for the order id. Callers must pass
                // it through string.Format.
                return ResourceManager.GetString("OrderHasTaskReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повтор по причине возникновения дополнительных копий.
        /// </summary>
        public static string OrderRepeatReason_RepeatAmplification {
            get {
                return ResourceManager.GetString("OrderRepeatReason_RepeatAmplification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повтор по причине непроходимой селекции.
        /// </summary>
        public static string OrderRepeatReason_RepeatSelection {
            get {
                return ResourceManager.GetString("OrderRepeatReason_RepeatSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Результат получен.
        /// </summary>
        public static string OrderStatus_Complete {
            get {
                return ResourceManager.GetString("OrderStatus_Complete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Результат не получен (заказ на тест только создан).
        /// </summary>
        public static string OrderStatus_New {
            get {
                return ResourceManager.GetString("OrderStatus_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тест помечен на перезапуск.
        /// </summary>
        public static string OrderStatus_Repeat {
            get {
                return ResourceManager.GetString("OrderStatus_Repeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действия при внесении изменения в реагент.
        /// </summary>
        public static string ReagentSerieActionDescr {
            get {
                return ResourceManager.GetString("ReagentSerieActionDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание записи о действиях пользователя при внесении изменения в реагент.
        /// </summary>
        public static string ReagentSerieActionDetails {
            get {
                return ResourceManager.GetString("ReagentSerieActionDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Все необходимые по серии реагенты расставлены..
        /// </summary>
        public static string ReagentsState_AllNeededPlaced {
            get {
                return ResourceManager.GetString("ReagentsState_AllNeededPlaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Условно-обязательные калибраторы не расставлены.
        /// </summary>
        public static string ReagentsState_ConditionnalyRequiredCalibratorsNotPlaced {
            get {
                return ResourceManager.GetString("ReagentsState_ConditionnalyRequiredCalibratorsNotPlaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Условно-обязательные контроли не расставлены.
        /// </summary>
        public static string ReagentsState_ConditionnalyRequiredControlsNotPlaced {
            get {
                return ResourceManager.GetString("ReagentsState_ConditionnalyRequiredControlsNotPlaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расставлены только реагенты..
        /// </summary>
        public static string ReagentsState_OnlyReagentsPlaced {
            get {
                return ResourceManager.GetString("ReagentsState_OnlyReagentsPlaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет обязательных калибраторов.
        /// </summary>
        public static string ReagentsState_RequiredCalibratorsNotPlaced {
            get {
                return ResourceManager.GetString("ReagentsState_RequiredCalibratorsNotPlaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет обязательных контролей.
        /// </summary>
        public static string ReagentsState_RequiredControlsNotPlaced {
            get {
                return ResourceManager.GetString("ReagentsState_RequiredControlsNotPlaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не выбрана серия реагентов..
        /// </summary>
        public static string ReagentsState_SerieNotSelected {
            get {
                return ResourceManager.GetString("ReagentsState_SerieNotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтвержденный.
        /// </summary>
        public static string ResultStatus_Authorized {
            get {
                return ResourceManager.GetString("ResultStatus_Authorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый, загружен результат ПЦР, требуется визирование.
        /// </summary>
        public static string ResultStatus_New {
            get {
                return ResourceManager.GetString("ResultStatus_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ожидание запуска ПЦР.
        /// </summary>
        public static string ResultStatus_Old {
            get {
                return ResourceManager.GetString("ResultStatus_Old", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмененный. Причина отмены - {0}. Описание - {1}..
        /// </summary>
        public static string ResultStatus_Rejected {
            get {
                // This is a format string with two placeholders, the rejection reason and the
                // description. Shown without formatting, the braces appear literally.
                return ResourceManager.GetString("ResultStatus_Rejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действия при добавлении образца.
        /// </summary>
        public static string SampleActionDescr {
            get {
                return ResourceManager.GetString("SampleActionDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание записи о действиях пользователя при добавлении образца.
        /// </summary>
        public static string SampleActionDetails {
            get {
                return ResourceManager.GetString("SampleActionDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Образец с использованным идентификатором уже существует.
        /// </summary>
        public static string SampleExists {
            get {
                return ResourceManager.GetString("SampleExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на У образца имеются результаты..
        /// </summary>
        public static string SampleHasResults {
            get {
                return ResourceManager.GetString("SampleHasResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Образец участвует в задании..
        /// </summary>
        public static string SampleIsUsedInTask {
            get {
                return ResourceManager.GetString("SampleIsUsedInTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выработана.
        /// </summary>
        public static string SerieStatus_Expended {
            get {
                return ResourceManager.GetString("SerieStatus_Expended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не годна.
        /// </summary>
        public static string SerieStatus_Expired {
            get {
                return ResourceManager.GetString("SerieStatus_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В работе.
        /// </summary>
        public static string SerieStatus_InWork {
            get {
                return ResourceManager.GetString("SerieStatus_InWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использована.
        /// </summary>
        public static string SerieStatus_Utilized {
            get {
                return ResourceManager.GetString("SerieStatus_Utilized", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Женский.
        /// </summary>
        public static string Sex_FemaleText {
            get {
                return ResourceManager.GetString("Sex_FemaleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Мужской.
        /// </summary>
        public static string Sex_MaleText {
            get {
                return ResourceManager.GetString("Sex_MaleText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание.
        /// </summary>
        public static string UserAction_Create {
            get {
                return ResourceManager.GetString("UserAction_Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление.
        /// </summary>
        public static string UserAction_Delete {
            get {
                return ResourceManager.GetString("UserAction_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение.
        /// </summary>
        public static string UserAction_Modify {
            get {
                return ResourceManager.GetString("UserAction_Modify", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Полные права доступа.
        /// </summary>
        public static string UserRights_AdminText {
            get {
                return ResourceManager.GetString("UserRights_AdminText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обычный доступ.
        /// </summary>
        public static string UserRights_UserText {
            get {
                return ResourceManager.GetString("UserRights_UserText", resourceCulture);
            }
        }
    }
}
