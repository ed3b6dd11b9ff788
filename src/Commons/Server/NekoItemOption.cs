/*
 * Builds a TItemOption from the stat arguments of a map event command. It returns null for a null
 * command, an unknown stat name or an unsupported method.
 */
using network;

namespace Commons.Server
{
    public class NekoItemOptionType
    {
        public const int NONE = 0;

        public const int ADD_STAT = 1;
        public const int ADD_PERCENT_STAT = 2;
        public const int ADD_ITEM_PLUS_STAT = 3;
        public const int ADD_ITEM_PERCENT_STAT = 4;

        public static TItemOption From(TGameMapEventCommand c)
        {
            if (c == null)
            {
                return null;
            }

            // A missing or unrecognized name makes FromString return -1.
            var addId = NekoStats.FromString(c.GetArg<string>("addStatType", null));
            if (addId < 0)
            {
                return null;
            }
            
            var addMethod = c.GetArg<int>("addStatMethod", 0);
            var addBaseType = c.GetArg<int>("addStatBaseType", 0);

            // Method 0 yields a percent option whose value comes from addStatAmount0; base type 2
            // switches it to the item-percent variant.
            if (addMethod == 0)
            {                
                var type = ADD_PERCENT_STAT;
                if (addBaseType == 2)
                {
                    type = ADD_ITEM_PERCENT_STAT;
                }
                return new TItemOption
                {
                    type = type,
                    statID = addId,
                    value = c.GetArg<float>("addStatAmount0", 0),
                };
            }

            // ADD_PERCENT_STAT is 2, so this branch matches method 2 and yields a flat option from
            // addStatAmount2. For example, addStatType custom3 with method 2 and base type 2 gives
            // statID 103 and type ADD_ITEM_PLUS_STAT.
            if (addMethod == ADD_PERCENT_STAT)
            {
                var type = ADD_STAT;
                if (addBaseType == 2)
                {
                    type = ADD_ITEM_PLUS_STAT;
                }
                return new TItemOption
                {
                    type = type,
                    statID = addId,
                    value = c.GetArg<float>("addStatAmount2", 0),
                };
            }
            return null;
        }
    }
}
