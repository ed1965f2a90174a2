/*
 * Selectable option whose image shows the on sprite when selected and the off sprite otherwise.
 */
using UnityEngine;

public class GameMusicEffect :SelectIterm {

    public Sprite on;
    public Sprite off;
    public override void SetImag()
    {
        if (select)
        {
            selectImg.sprite = on;
        }
        else
        {
            selectImg.sprite = off;
        }
    }

}
