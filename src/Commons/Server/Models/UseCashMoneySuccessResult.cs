/*
 * Carries two long amounts: last used cash money and promotion.
 */
namespace Commons.Server.Models
{
    public class UseCashMoneySuccessResult
    {
        public long lastUsedCashMoney;
        public long lastUsedCashMoneyPromotion;
    }
}
