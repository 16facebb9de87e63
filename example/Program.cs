using AutoMapper;
using EVBERO.CommissionEngine.Core.Persistence.Interfaces;
using EVBERO.CommissionEngine.Plugins.DataManager.TranslatePaymentHistory;
using EVBERO.PluginHost.Common.DataContract;
using Microsoft.Extensions.Logging.Abstractions;

// Does the host's part: hands the step the JSON file named on the command line as the previous
// step's payment history and prints the result bag.
var plugin = new Plugin(new UnitOfWork(), NullLogger<Plugin>.Instance, new MapperConfiguration(cfg => { }).CreateMapper());
var previous = new Dictionary<string, string> { [Constant.Plugin_Process_Key_ActivationHistory] = File.ReadAllText(args[0]) };
var result = await plugin.RunAsync(new DataBag<dynamic> { [Constant.Previous_Plugin_Input] = previous });
foreach (var entry in result.ResultBag.ContextData)
{
    Console.WriteLine($"{entry.Key}: {entry.Value}");
}
