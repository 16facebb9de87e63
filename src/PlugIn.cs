/*
 * Turns payment history passed in by the previous plugin into translated records and passes them
 * on as JSON. RunAsync parses a JSON array from the data bag, copies each entry into a
 * TranslatePaymentHistoryDto, and stores the serialized list with a success status in the result's
 * context data. A null or empty list gives a mark-as-complete status with a reason, and any
 * exception gives a failed status with its message. A result is returned on every path.
 */
using AutoMapper;
using EVBERO.CommissionEngine.Core.Persistence.Interfaces;
using EVBERO.CommissionEngine.Plugins.DataManager.TranslatePaymentHistory.Dtos;
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Adapter;
using EVBERO.PluginHost.Common.DataContract.Plugin;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace EVBERO.CommissionEngine.Plugins.DataManager.TranslatePaymentHistory
{
    public class Plugin : IBasePluginAsync
    {
        private readonly IUnitOfWork unitOfWork;
        private int _pluginID;

        public Plugin(IUnitOfWork unitOfWork, ILogger<Plugin> logger, IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            _logger = logger;

        }

        public int PluginID
        {
            get
            {
                return _pluginID;
            }
            set
            {
                _pluginID = value;
            }
        }

        public ILogger _logger { get; }
        public async Task<AdapterResult> RunAsync(DataBag<dynamic> AdapterDataBag)
        {
            var result = new AdapterResult();
            try
            {
                // The value under the activation-history key of the previous plugin's input must
                // be a JSON array string; any failure to read or parse it ends in the catch block.
                var commissionActivationHistoryView = (List<CommissionPaymentHistoryDto>)JsonConvert.DeserializeObject<List<CommissionPaymentHistoryDto>>(AdapterDataBag[Constant.Previous_Plugin_Input][Constant.Plugin_Process_Key_ActivationHistory]);

                // A JSON "null" deserializes to null and "[]" to an empty list; both take the else
                // branch.
                if (commissionActivationHistoryView != null && commissionActivationHistoryView.Count > 0)
                {

                    List<TranslatePaymentHistoryDto> lstActivations = new List<TranslatePaymentHistoryDto>();

                    foreach (var act in commissionActivationHistoryView)
                    {
                        // Fields are copied one to one, so the output JSON has the same values as
                        // the input.
                        lstActivations.Add(new TranslatePaymentHistoryDto
                        {
                            PaymentId = act.PaymentId,
                            ActivationId = act.ActivationId,
                            PaymentDate = act.PaymentDate,
                            Total = act.Total,
                            UserId = act.UserId,
                            Vat =  act.Vat
                            
                        });
                    }

                    // Awaits a 1 ms delay before serializing.
                    await LongRunningOperationAsync();
                    string jsonString = JsonConvert.SerializeObject(lstActivations);
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Key_TranslateActivations, jsonString);
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status, Constant.Plugin_Process_Status_Success);
                }
                else
                {
                    // Empty input is reported as complete with a reason, not as a failure.
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status, Constant.Plugin_Process_Status_MarkAsComplete);
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status_Faild_Reason, "Empty Commission Activation Data");
                }

                
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; its message becomes the failure reason in the
                // returned result.
                result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status, Constant.Plugin_Process_Status_Faild);
                result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status_Faild_Reason, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Task.Delay(1) completes after at least one millisecond.
        /// </summary>
        public async Task LongRunningOperationAsync()
        {
            await Task.Delay(1);
        }

    }
}
