// Stand-in for the plugin host's shared contract, another program that can't be had here:
// only the members that the plug-in uses.
namespace EVBERO.PluginHost.Common.DataContract
{
    /// <summary>
    /// A bag keyed by string; a step's input is the previous step's ContextData.
    /// </summary>
    public class DataBag<T> : Dictionary<string, T>
    {
    }

    public static class Constant
    {
        public const string Previous_Plugin_Input = "PreviousPluginInput";
        public const string Plugin_Process_Key_ActivationHistory = "ActivationHistory";
        public const string Plugin_Process_Key_TranslateActivations = "TranslateActivations";
        public const string Plugin_Process_Status = "Status";
        public const string Plugin_Process_Status_Success = "Success";
        public const string Plugin_Process_Status_MarkAsComplete = "MarkAsComplete";
        public const string Plugin_Process_Status_Faild = "Failed";
        public const string Plugin_Process_Status_Faild_Reason = "FailedReason";
    }
}

namespace EVBERO.PluginHost.Common.DataContract.Adapter
{
    public class AdapterResult
    {
        public ResultBag ResultBag { get; } = new ResultBag();
    }

    public class ResultBag
    {
        public Dictionary<string, string> ContextData { get; } = new Dictionary<string, string>();
    }
}

namespace EVBERO.PluginHost.Common.DataContract.Plugin
{
    /// <summary>
    /// What the host calls on each step.
    /// </summary>
    public interface IBasePluginAsync
    {
        int PluginID { get; set; }
        Task<EVBERO.PluginHost.Common.DataContract.Adapter.AdapterResult> RunAsync(DataBag<dynamic> AdapterDataBag);
    }
}
