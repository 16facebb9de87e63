/*
 * Holds one translated payment entry; the plugin fills each property from the matching input
 * field, then serializes the list to JSON.
 */
namespace EVBERO.CommissionEngine.Plugins.DataManager.TranslatePaymentHistory.Dtos
{
    public class TranslatePaymentHistoryDto
    {
        public string? PaymentId { get; set; }
        public double Total { get; set; }
        public DateTime PaymentDate { get; set; }
        public double Vat { get; set; }
        public string ActivationId { get; set; }
        public string? UserId { get; set; }

    }
}
