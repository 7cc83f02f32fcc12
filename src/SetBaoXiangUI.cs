/*
 * Opens a box once when the player holds at least one key. A roll of 1 to 9 picks both the sprite
 * shown and the reward. One key is spent, the saved BoxNum counter goes up, and the reward is
 * added to either the Playergangtiexia count or the coin count in DataStorage. All of these counts
 * live in DataStorage.ins, which must exist before Start runs here. After one open, the SetUI flag
 * blocks any further opens on this component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs an Image, an Animation and a RectTransform on the same object, since OnSetRanBaoXiang
/// fetches all three with GetComponent.
/// </summary>
public class SetBaoXiangUI : MonoBehaviour
{
    /// <summary>
    /// Indexed directly by the roll. Rolls reach 9, so the array needs at least ten entries, and
    /// entry 0 is never read by this script.
    /// </summary>
    public Sprite[] spritesBtnUI;
    /// <summary>
    /// Set once a box has been opened here; nothing shown clears it, so it stays true for the life
    /// of this component.
    /// </summary>
    bool SetUI;
    // Start is called before the first frame update
    void Start()
    {
        // Resets the saved BoxNum counter to zero each time this component starts, and SetAddNum
        // counts up from that zero.
        DataStorage.ins.SaveDataBoxNum(0);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Click handler: it does nothing when a box was already opened here or when the key count is
    /// zero or less.
    /// </summary>
    public void OnSetRanBaoXiang()
    {
        // Second and later calls stop here, so repeated clicks never spend a second key.
        if (SetUI == true)
        {
            return;
        }
        // The integer overload of Random.Range excludes its upper bound, so r is 1 to 9, each with
        // chance 1/9. On average a roll gives (1 + 5 + 3) / 9 = 1 Playergangtiexia and 670 / 9 ≈
        // 74.4 coins.
        int r = UnityEngine.Random.Range(1, 10);
        // Key, Playergangtiexia and coin counts are read once here. Each case adds its reward to
        // these local copies and saves the sum back.
        int Num = DataStorage.ins.GetDataKeyNum();
        // Only rolls 1, 2 and 4 change this count.
        int NumEpiece = DataStorage.ins.GetDataPlayergangtiexia();
        // Only rolls 3 and 5 to 9 change the coin count.
        int CionNum = DataStorage.ins.GetDataCoin();
        // With no keys the method ends without swapping the sprite, stopping the animation or
        // setting SetUI, so a later click after gaining a key still works.
        if (Num > 0)
        {
            // The outer case and the inner switch both test the same r, so each outer case runs
            // only the inner case with its own number. For example, r = 4 runs outer case 4, then
            // inner case 4.
            switch (r)
            {
                // r = 1: sprite 1, BoxNum +1, key −1, then inner case 1 adds one Playergangtiexia,
                // e.g. 7 → 8.
                case 1:
                    // The sprite is swapped before any count changes, and every outer case keeps
                    // this same order.
                    GetComponent<Image>().sprite = spritesBtnUI[r];
                    // Raises the saved BoxNum counter by one; see SetAddNum.
                    SetAddNum();
                    // Spends one key. Since Num > 0 was checked, the saved value is at least zero,
                    // e.g. 3 → 2.
                    Num--;
                    // The spent key is saved before the reward is granted.
                    DataStorage.ins.SaveDataKeyNum(Num);
                    // Reward table repeated in all nine outer cases: 1, 5 or 3 Playergangtiexia
                    // for rolls 1, 2 and 4, and 20, 300, 200, 10, 40 or 100 coins for rolls 3, 5,
                    // 6, 7, 8 and 9.
                    switch (r)
                    {
                        // The only inner case reached from outer case 1.
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            // Logs the new total after it has been saved.
                            Debug.Log(NumEpiece.ToString()+"碎片1");
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");                            
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    // Set last, after the reward is saved, so later calls return at the top.
                    SetUI = true;
                    break;
                // r = 2: same steps as case 1, then inner case 2 adds five Playergangtiexia, e.g.
                // 8 → 13.
                case 2:
                    GetComponent<Image>().sprite = spritesBtnUI[r];

                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");                            
                            break;
                        // Reached from outer case 2 only.
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");                            
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    // As in every outer case, SetUI is set only after the key and reward are
                    // saved.
                    SetUI = true;
                    break;
                // r = 3: inner case 3 adds 20 coins, e.g. 150 → 170, and leaves Playergangtiexia
                // unchanged.
                case 3:
                    GetComponent<Image>().sprite = spritesBtnUI[r];

                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");                            
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        // The only inner case run from outer case 3. It saves coins and logs
                        // nothing.
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");                            
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    SetUI = true;
                    break;
                // r = 4: inner case 4 adds three Playergangtiexia, e.g. 13 → 16.
                case 4:
                    GetComponent<Image>().sprite = spritesBtnUI[r];

                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");                            
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        // Reached from outer case 4 only.
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");                            
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    SetUI = true;
                    break;
                // r = 5: the largest coin reward, 300, e.g. 170 → 470.
                case 5:
                    GetComponent<Image>().sprite = spritesBtnUI[r];

                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");                            
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");                            
                            break;
                        // Reached from outer case 5 only.
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    SetUI = true;
                    break;
                // r = 6: inner case 6 adds 200 coins, e.g. 470 → 670.
                case 6:
                    GetComponent<Image>().sprite = spritesBtnUI[r];

                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        // Reached from outer case 6 only.
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    SetUI = true;
                    break;
                // r = 7: the smallest coin reward, 10, e.g. 670 → 680.
                case 7:
                    GetComponent<Image>().sprite = spritesBtnUI[r];

                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        // Reached from outer case 7 only.
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    SetUI = true;
                    break;
                // r = 8: inner case 8 adds 40 coins, e.g. 680 → 720.
                case 8:
                    GetComponent<Image>().sprite = spritesBtnUI[r];
                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        // Reached from outer case 8 only.
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    SetUI = true;
                    break;
                // r = 9: inner case 9 adds 100 coins, e.g. 720 → 820. This is also the highest
                // sprite index read, spritesBtnUI[9].
                case 9:
                    GetComponent<Image>().sprite = spritesBtnUI[r];
                    SetAddNum();
                    Num--;
                    DataStorage.ins.SaveDataKeyNum(Num);
                    switch (r)
                    {
                        case 1:
                            NumEpiece += 1;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片1");                            
                            break;
                        case 2:
                            NumEpiece += 5;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片5");
                            break;
                        case 3:
                            CionNum += 20;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 4:
                            NumEpiece += 3;
                            DataStorage.ins.SaveDataPlayergangtiexia(NumEpiece);
                            Debug.Log(NumEpiece.ToString() + "碎片3");
                            break;
                        case 5:
                            CionNum += 300;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 6:
                            CionNum += 200;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 7:
                            CionNum += 10;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        case 8:
                            CionNum += 40;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                        // Reached from outer case 9 only.
                        case 9:
                            CionNum += 100;
                            DataStorage.ins.SaveDataCoin(CionNum);
                            break;
                    }
                    SetUI = true;
                    break;

            }
            // Inside the Num > 0 block, so it runs only when a key was spent. Stops the Animation
            // on this object.
            GetComponent<Animation>().Stop();
            // Sets the scale back to 1 on every axis, overwriting any scale the stopped animation
            // left behind.
            GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
        }
    }
    /// <summary>
    /// Read, add one, save on the shared DataStorage value, so each call raises it by exactly one,
    /// e.g. 0 → 1 for the first open after Start.
    /// </summary>
    public void SetAddNum()
    {
        int dataNum = DataStorage.ins.GetDataBoxNum();
        dataNum += 1;
        DataStorage.ins.SaveDataBoxNum(dataNum);    
        
    }
}
