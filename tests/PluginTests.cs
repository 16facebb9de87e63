/*
 * Tests drive the payment-history translation step through the entry point the host calls. Run
 * places the given text under the activation-history key of the previous-step bag and returns the
 * step's result context. The cases cover a filled array, empty or null input, and unparseable
 * text, checking the status and what else the bag holds.
 */
using AutoMapper;
using EVBERO.CommissionEngine.Core.Persistence.Interfaces;
using EVBERO.CommissionEngine.Plugins.DataManager.TranslatePaymentHistory;
using EVBERO.PluginHost.Common.DataContract;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

public class PluginTests
{
    // Runs the step as the host does, with the given text as the previous step's payment history.
    private static async Task<Dictionary<string, string>> Run(string json)
    {
        // The mapper configuration registers no maps.
        var plugin = new Plugin(new UnitOfWork(), NullLogger<Plugin>.Instance, new MapperConfiguration(cfg => { }).CreateMapper());
        var previous = new Dictionary<string, string> { [Constant.Plugin_Process_Key_ActivationHistory] = json };
        var result = await plugin.RunAsync(new DataBag<dynamic> { [Constant.Previous_Plugin_Input] = previous });
        return result.ResultBag.ContextData;
    }

    [Fact]
    public async Task RecordsAreTranslatedWithEveryField()
    {
        const string records = "[{\"PaymentId\":\"P1\",\"Total\":120.5,\"PaymentDate\":\"2026-11-02T10:15:00\",\"Vat\":20.08,\"ActivationId\":\"A1\",\"UserId\":\"U1\"},"
            + "{\"PaymentId\":\"P2\",\"Total\":60.0,\"PaymentDate\":\"2026-11-03T08:00:00\",\"Vat\":10.0,\"ActivationId\":\"A2\",\"UserId\":null}]";

        var bag = await Run(records);

        Assert.Equal(Constant.Plugin_Process_Status_Success, bag[Constant.Plugin_Process_Status]);
        // The expected value is the input string itself, so the output must keep field order,
        // number formatting and the null UserId exactly as written.
        Assert.Equal(records, bag[Constant.Plugin_Process_Key_TranslateActivations]);
    }

    [Theory]
    [InlineData("[]")]
    [InlineData("null")]
    public async Task NoRecordsMarkTheRunComplete(string json)
    {
        var bag = await Run(json);

        Assert.Equal(Constant.Plugin_Process_Status_MarkAsComplete, bag[Constant.Plugin_Process_Status]);
        // Both an empty array and a literal null end as MarkAsComplete, yet the reason sits under
        // the failed-reason key.
        Assert.Equal("Empty Commission Activation Data", bag[Constant.Plugin_Process_Status_Faild_Reason]);
    }

    [Fact]
    public async Task MalformedJsonFailsWithTheParserMessage()
    {
        var bag = await Run("[{");

        Assert.Equal(Constant.Plugin_Process_Status_Faild, bag[Constant.Plugin_Process_Status]);
        // Only the start of the parser's message is pinned.
        Assert.StartsWith("Unexpected end", bag[Constant.Plugin_Process_Status_Faild_Reason]);
        // A failed parse must leave no translated entry behind.
        Assert.False(bag.ContainsKey(Constant.Plugin_Process_Key_TranslateActivations));
    }
}
