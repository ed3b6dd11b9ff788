/*
 * Looks up a player's exchange listings and either removes one through the model, passing 1 (the
 * same value as DeleteType.ADMIN), or sorts a player's listings into on-sale or sold lists of
 * network items. Each listing's state lives in its sub_state, and the nested constant classes hold
 * the codes that callers pass in.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Commons.Server.Models;
using network;

namespace Commons.Server.Exchange
{
    public class MinimalItemExchangeManager
    {
        public bool adminDeleteExchangeItem(long ItemID)
        {
            PlayerExchangeItemModel m = PlayerExchangeItemModel.GetItem(ItemID);
            // Returns false when no listing has that ID, and nothing is destroyed.
            if (m == null) return false;

            m.Destroy(1);
            return true;
        }

        public class DeleteType
        {
            public const int USER = 0;
            public const int ADMIN = 1;
        }

        protected List<TExchangeItem> GetPlayerExchangeItems(int type, long playerID)
        {
            List<TExchangeItem> result = new List<TExchangeItem>();

            IEnumerable<PlayerExchangeItemModel> a =
                PlayerExchangeItemModel.GetAllByPlayerID(playerID);

            // Only SALE and SOLD select anything. A sub_state of 0 counts as on sale and any
            // nonzero sub_state counts as sold, so EXPIRED, CANCELED or any other type gives an
            // empty list.
            foreach (PlayerExchangeItemModel i in a)
            {
                if (type == Type.SALE && i.sub_state == 0)
                {
                    result.Add(i.GetTExchangeItem());
                }
                else if (type == Type.SOLD && i.sub_state != 0)
                {
                    result.Add(i.GetTExchangeItem());
                }
            }

            return result;
        }

        public class Type
        {
            public const int SALE = 0; // 일반 판매 중
            public const int SOLD = 1; // 판매 완료 및 정산 금 수령
            public const int EXPIRED = 2; // 판매 만료. 보증금 수령
            public const int CANCELED = 3; // 판매 철회. 보증금 수령
        }
    }
}
