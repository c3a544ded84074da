/*
 * Keeps per-stage tallies for History. Paired counters (a "random" one and a plain one) give
 * integer percentages through the Get…Ratio methods. Other counters record cleared jewels by
 * colour, by special combination kind and by carried coin. The Add… methods only increment, so a
 * ratio is meaningful only if callers bump the random counter for each attempt and the plain
 * counter for each success. Both AddHistory overloads share one special-kind mapping after
 * normalising through HyperClear.GetCategory.
 */
using UnityEngine;

public partial class Stage : MonoBehaviour
{
   
    
    public partial class History
    {
        public int GetCoinRatio()
        {
            // Percentage of addCoinCount over addRandomCount using integer division, so it
            // truncates: 3 over 8 gives 300 / 8 = 37. A zero denominator returns 0 instead of
            // dividing.
            return addRandomCount > 0 ? (addCoinCount * 100 / addRandomCount) : 0;
        }

        public void AddRandomBombCount()
        {
            addRandomBombCount++;
        }

        public void AddBombCount()
        {
            addBombCount++;
        }
        
        public int GetBombRatio()
        {
            // Same truncating percentage as GetCoinRatio, here for the bomb pair; for example 5 of
            // 5 gives 100, and no random attempts gives 0.
            return addRandomBombCount > 0 ? (addBombCount * 100 / addRandomBombCount) : 0;
        }

        public void AddRandomBaramCount()
        {
            addRandomBaramCount++;
        }

        public void AddBaramCount()
        {
            addBaramCount++;
        }
        
        public int GetBaramRatio()
        {
            return addRandomBaramCount > 0 ? (addBaramCount * 100 / addRandomBaramCount) : 0;
        }

        public void AddRandomMisteryCount()
        {
            addRandomMisteryCount++;
        }

        public void AddMisteryCount()
        {
            addMisteryCount++;
        }
        
        public int GetMisteryRatio()
        {
            return addRandomMisteryCount > 0 ? (addMisteryCount * 100 / addRandomMisteryCount) : 0;
        }

        public void AddRandomChamelCount()
        {
            addRandomChamelCount++;
        }

        public void AddChamelCount()
        {
            addChamelCount++;
        }
        
        public int GetChamelRatio()
        {
            // The chamel pair uses the same formula; these counters are only incremented in this
            // class, so the result stays at 0 or above.
            return addRandomChamelCount > 0 ? (addChamelCount * 100 / addRandomChamelCount) : 0;
        }

        public void AddJellyCount()
        {
            jellyCount++;
        }

        public void AddCupCakeCount()
        {
            cupCakeCount++;
        }
        
        public void AddHistory(Jewel jewel)
        {
            // A null jewel records nothing at all, not even the coin tally.
            if (jewel == null)
            {
                return;
            }
            
            // Categories without a case here, such as Category.None, fall through and add to no
            // colour counter.
            switch (jewel.category)
            {
                case Category.Yellow:
                    yellow++;
                    break;
                case Category.Brown:
                    brown++;
                    break;
                case Category.Green:
                    green++;
                    break;
                case Category.Blue:
                    blue++;
                    break;
                case Category.White:
                    white++;
                    break;
                case Category.Pink:
                    pink++;
                    break;
                case Category.Red:
                    red++;
                    break;
            }
            
            // The raw hyperCategory is first normalised by HyperClear.GetCategory so its variants
            // land in these nine buckets; any other value is left uncounted.
            switch (HyperClear.GetCategory(jewel.hyperCategory))
            {
                case HyperCategory.Four:
                    stripe++;
                    break;
                case HyperCategory.T:
                    flower++;
                    break;
                case HyperCategory.I:
                    rainbow++;
                    break;
                case HyperCategory.CombFF:
                    stripexstripe++;
                    break;
                case HyperCategory.CombFT:
                    stripexflower++;
                    break;
                case HyperCategory.CombFI:
                    stripexrainbow++;
                    break;
                case HyperCategory.CombLX:
                    flowerxflower++;
                    break;
                case HyperCategory.CombLI:
                    flowerxrainbow++;
                    break;
                case HyperCategory.CombII:
                    rainbowxrainbow++;
                    break;
            }

            // Counted independently of colour and special kind, so one jewel can bump three
            // tallies in a single call.
            if (jewel.ContainObject(Fly.Indexer.Coin) == true)
            {
                coinBreakingCount++;
            }
        }

        /// <summary>
        /// Records a special effect without a jewel; it updates the same nine counters as the jewel
        /// overload but touches no colour or coin tally.
        /// </summary>
        public void AddHistory(HyperCategory category)
        {
            category = HyperClear.GetCategory(category);
            switch (category)
            {
                case HyperCategory.Four:
                    stripe++;
                    break;
                case HyperCategory.T:
                    flower++;
                    break;
                case HyperCategory.I:
                    rainbow++;
                    break;
                case HyperCategory.CombFF:
                    stripexstripe++;
                    break;
                case HyperCategory.CombFT:
                    stripexflower++;
                    break;
                case HyperCategory.CombFI:
                    stripexrainbow++;
                    break;
                case HyperCategory.CombLX:
                    flowerxflower++;
                    break;
                case HyperCategory.CombLI:
                    flowerxrainbow++;
                    break;
                case HyperCategory.CombII:
                    rainbowxrainbow++;
                    break;
            }
        }

    }
}
