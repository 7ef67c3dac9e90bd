/*
 * Checks the display text the enum converters give: through TypeDescriptor, which finds a
 * converter for ReagentsState, and through the static Convert, which builds a fresh
 * DeviceTaskMethodicStatusEnumConverter and calls its ConvertToString.
 */
using System.ComponentModel;
using DataAccess.Enums;
using Xunit;

namespace DataAccess.Tests;

public class ConverterTests {
    [Fact]
    public void AnEnumShowsTheTextOfItsConverter_AndAValueWithoutTextShowsNothing() {
        var converter = TypeDescriptor.GetConverter(typeof(ReagentsState));

        Assert.Equal("Не выбрана серия реагентов.", converter.ConvertToString(ReagentsState.SerieNotSelected));
        // A value with no text gives an empty string, not the enum member's name.
        Assert.Equal("", converter.ConvertToString(ReagentsState.MethodicNotPlaced));
        Assert.Equal("Определено кол-во зеленных методик так как ни одной красной не найдено", DeviceTaskMethodicStatusEnumConverter.Convert(DeviceTaskMethodicStatus.Green));
    }
}
