using System.ComponentModel;
using DataAccess.Enums;
using Xunit;

namespace DataAccess.Tests;

public class ConverterTests {
    [Fact]
    public void AnEnumShowsTheTextOfItsConverter_AndAValueWithoutTextShowsNothing() {
        var converter = TypeDescriptor.GetConverter(typeof(ReagentsState));

        Assert.Equal(Properties.Resources.ReagentsState_SerieNotSelected, converter.ConvertToString(ReagentsState.SerieNotSelected));
        Assert.False(string.IsNullOrEmpty(Properties.Resources.ReagentsState_SerieNotSelected));
        Assert.Equal("", converter.ConvertToString(ReagentsState.MethodicNotPlaced));
        Assert.Equal(Properties.Resources.DeviceTaskMethodicStatus_Green, DeviceTaskMethodicStatusEnumConverter.Convert(DeviceTaskMethodicStatus.Green));
    }
}
