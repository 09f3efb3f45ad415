/*
 * Stage manager with no puzzle behaviour of its own: every event override only forwards to
 * GameManager, and Start waits 3.5 seconds before showing the two move buttons.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt00 : GameManager
{
    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");
    }

    private IEnumerator _Start()
    {
        // This is the same 3.5-second wait the other stage managers use before enabling their
        // controls.
        yield return new WaitForSeconds(3.5f);
        Interface.tool.move[0].SetActive(true);
        Interface.tool.move[1].SetActive(true);
        StopCoroutine("_Start");
    }

    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);
        switch (Name)
        {
            default:
                break;
        }
    }

    public override void TextActction(string eve)
    {
        base.TextActction(eve);
    }

    public override void BackBtnAction()
    {
        base.BackBtnAction();
    }

    public override void BgAction(int num)
    {
        base.BgAction(num);
    }
}
