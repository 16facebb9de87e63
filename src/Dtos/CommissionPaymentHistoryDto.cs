/*
 * Holds one payment entry read from the previous plugin's JSON; each property is copied unchanged
 * into the translated record.
 */
namespace EVBERO.CommissionEngine.Plugins.DataManager.TranslatePaymentHistory.Dtos
{
    public class CommissionPaymentHistoryDto
    {
        public string? PaymentId { get; set; }
        public double Total { get; set; }
        public DateTime PaymentDate { get; set; }
        public double Vat { get; set; }
        public string ActivationId { get; set; }

        public string? UserId { get; set; }
    }
}
