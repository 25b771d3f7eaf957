/*
 * Checks that Generate yields a single entry holding both passed values' numbers and descriptions,
 * and that GetEnumDescription falls back to a value's name.
 */
using System;
using Model;
using Xunit;

public class ResponseTests
{
    [Fact]
    public void GenerateGivesTheCodesAndDescriptionsOfTheValuesItIsHanded()
    {
        var r = Assert.Single(Response.Generate(ResponseCode.Fail, ResponseCode.MsgEmailIDNotFound));

        Assert.Equal(1, r.ResponseCode);
        Assert.Equal("Fail", r.ResponseString);
        Assert.Equal(8, r.MsgCode);
        Assert.Equal("Email-id not found!", r.MsgString);
    }

    [Fact]
    public void AValueWithoutDescriptionIsDescribedByItsName()
    {
        // DayOfWeek carries no description, so the plain name is expected.
        Assert.Equal("Monday", Response.GetEnumDescription(DayOfWeek.Monday));
    }
}
