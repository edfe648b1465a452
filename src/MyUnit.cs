/*
 * Draws the highlight under one of the player's battle units. Every Mark and UnMark override, and
 * MoveWithAtt before moving, routes to SetUnitStatus. SetUnitStatus resets the Highlighter's two
 * images, ImageBase with the side colour and ImageChange with the state overlay, then sets up the
 * overlay for the requested state. The selected-with-effect state starts ShowChooseEff, and
 * blnScaleEff lets the next status change stop it and kill its tweens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MyUnit : Unit {
    private Transform tfImgChange;
    private Image imgChange;
    private Transform tfImgBase;
    private Image imgBase;
    private bool blnScaleEff = false;
    /// <summary>
    /// Length of each rotation step; four steps end at 4 x 0.07 = 0.28 s.
    /// </summary>
    private static float fltScaleEffSec = 0.07f;
    /// <summary>
    /// Shared by all instances; the 0.28 s wait matches the end of the four rotation steps.
    /// </summary>
    private static WaitForSeconds scaleEffWaitForSec = new WaitForSeconds(0.28f);

    public override void Initialize()
    {
        base.Initialize();

        SetBaseImage();
        // Snaps the unit to its cell's position after the base setup.
        this.gameObject.transform.position = this.Cell.transform.position;
    }

    public override void Defend(Unit other, bool blnMain = false)
    {
        base.Defend(other, blnMain);

    }

    /// <summary>
    /// 行动之前将状态设置为正常状态
    /// </summary>
    /// <param name="destinationCell"></param>
    /// <param name="path"></param>
    /// <param name="_unitAttact"></param>
    /// <param name="_unitAlienate"></param>
    /// <param name="blnAi"></param>
    public override void MoveWithAtt(Cell destinationCell, List<Cell> path, Unit _unitAttact = null, Unit _unitAlienate = null, bool blnAi = false)
    {
        SetUnitStatus(UnitCellStatus.Nomal);
        base.MoveWithAtt(destinationCell, path, _unitAttact, _unitAlienate, blnAi);
    }

    /// <summary>
    /// 设置我方移动完成状态
    /// </summary>
    /// <param name="dicSendUnitAttTo"></param>
    public override void MarkAsAttacking(Dictionary<uint, Unit> dicSendUnitAttTo)
    {
        // The target dictionary is not used here; only the move-end overlay is shown.
        SetUnitStatus(UnitCellStatus.MoveEnd);
    }

    public override void MarkAsFriendly()
    {
        SetUnitStatus(UnitCellStatus.Nomal);
    }

    public override void MarkAsReachableEnemy()
    {
        SetUnitStatus(UnitCellStatus.ReachableEnemy);
    }

    public override void MarkAsSameEnemy()
    {
        SetUnitStatus(UnitCellStatus.SameEnemy);
    }

    public override void MarkAsSelected(bool blnEff)
    {
        if (blnEff) {
            SetUnitStatus(UnitCellStatus.ChooseMy);
        } else {
            SetUnitStatus(UnitCellStatus.ChooseMyNoEff);
        }
    }

    public override void MarkAsFinished()
    {
        SetUnitStatus(UnitCellStatus.MoveEnd);
    }


    public override void UnMark()
    {
        SetUnitStatus(UnitCellStatus.Nomal);
    }

    private void SetUnitStatus(UnitCellStatus cellStatus)
    {
        // Lookups happen once, on the first status change, and are cached in the fields.
        if (tfImgChange == null) {
            tfImgChange = this.transform.Find("Highlighter").FindChild("ImageChange");
            imgChange = tfImgChange.GetComponent<Image>();
        }
        if (tfImgBase == null) {
            tfImgBase = this.transform.Find("Highlighter").FindChild("ImageBase");
            imgBase = tfImgBase.GetComponent<Image>();
        }

        // A running selection effect has to be stopped first. Without DOKill, its endless scale
        // loop and pending rotations would keep overriding the reset values below.
        if (blnScaleEff) {
            blnScaleEff = false;
            StopCoroutine("ShowChooseEff");
            tfImgChange.DOKill();
        }

        // Defaults before each state: overlay hidden, base shown, no rotation, scale 1, opaque
        // white. Nomal and any state without a branch below end in this look.
        tfImgChange.gameObject.SetActive(false);
        tfImgBase.gameObject.SetActive(true);
        tfImgChange.localEulerAngles = new Vector3(0, 0, 0);
        tfImgChange.localScale = new Vector3(1f, 1f, 1f);
        imgChange.color = new Vector4(1f, 1f, 1f, 1f);

        if (cellStatus == UnitCellStatus.ReachableEnemy)
        {
            UIManager.GetInstance().SetImage(imgChange, ImgPathName.Cells, "cell_chooseatt");
            tfImgChange.gameObject.SetActive(true);
        }
        else if (cellStatus == UnitCellStatus.SameEnemy)
        {
            // Player 0 gets "cell_other" and any other player "cell_my", the reverse of the base
            // image choice in SetBaseImage.
            if (this.unitClass.PlayerNumber == 0) {
                UIManager.GetInstance().SetImage(imgChange, ImgPathName.Cells, "cell_other");
            } else {
                UIManager.GetInstance().SetImage(imgChange, ImgPathName.Cells, "cell_my");
            }

            //止点不显示方块颜色
            tfImgBase.gameObject.SetActive(false);
            tfImgChange.gameObject.SetActive(true);
        }
        else if (cellStatus == UnitCellStatus.ChooseMy)
        {
            UIManager.GetInstance().SetImage(imgChange, ImgPathName.Cells, "cell_choose");
            tfImgBase.gameObject.SetActive(false);

            // Starts enlarged at 1.2; ShowChooseEff then rotates it and later pulses it between
            // 1.1 and 1.0.
            tfImgChange.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            tfImgChange.localEulerAngles = new Vector3(0, 0, 0);
            tfImgChange.gameObject.SetActive(true);
            StartCoroutine("ShowChooseEff");
        }
        else if (cellStatus == UnitCellStatus.ChooseMyNoEff) {
            UIManager.GetInstance().SetImage(imgChange, ImgPathName.Cells, "cell_choose");
            tfImgBase.gameObject.SetActive(false);

            tfImgChange.localScale = new Vector3(1, 1, 1);
            tfImgChange.localEulerAngles = new Vector3(0, 0, 0);
            tfImgChange.gameObject.SetActive(true);
        }
        else if (cellStatus == UnitCellStatus.MoveEnd) {
            // Only player 0 gets the dimmed overlay (grey 0.5, alpha 0.8). Other players keep the
            // default look.
            if (this.unitClass.PlayerNumber == 0) {
                UIManager.GetInstance().SetImage(imgChange, ImgPathName.Cells, "cell_choose");
                imgChange.color = new Vector4(0.5f, 0.5f, 0.5f, 0.8f);
                tfImgChange.localEulerAngles = new Vector3(0, 0, 0);
                tfImgChange.gameObject.SetActive(true);

                tfImgBase.gameObject.SetActive(false);
            }
        }else if(cellStatus == UnitCellStatus.Dead){
            // Hides the base too, so neither image is visible.
            tfImgBase.gameObject.SetActive(false);
        }
    }

    private IEnumerator ShowChooseEff()
    {
        // Set when the coroutine starts so SetUnitStatus knows to stop it and kill the tweens.
        blnScaleEff = true;
        // Four 0.07 s tweens, each delayed by one more step, turn the overlay through 30, 60, 90
        // and 120 degrees.
        tfImgChange.DOLocalRotate(new Vector3(0, 0, 30), fltScaleEffSec);
        tfImgChange.DOLocalRotate(new Vector3(0, 0, 60), fltScaleEffSec).SetDelay(fltScaleEffSec);
        tfImgChange.DOLocalRotate(new Vector3(0, 0, 90), fltScaleEffSec).SetDelay(fltScaleEffSec * 2);
        tfImgChange.DOLocalRotate(new Vector3(0, 0, 120), fltScaleEffSec).SetDelay(fltScaleEffSec * 3);

        yield return scaleEffWaitForSec;

        // After the rotation, scale runs from 1.1 to 1.0 over one second and back forever (-1
        // loops, Yoyo), until DOKill in SetUnitStatus.
        tfImgChange.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 1f).ChangeStartValue(new Vector3(1.1f, 1.1f, 1.1f), -1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

    private void SetBaseImage()
    {
        if (tfImgBase == null) {
            tfImgBase = this.transform.Find("Highlighter").FindChild("ImageBase");
            imgBase = this.transform.Find("Highlighter").FindChild("ImageBase").GetComponent<Image>();
        }
        if (tfImgBase != null) {
            if (unitClass.PlayerNumber == 0) {
                // Player 0 gets "cell_my" and others "cell_other", loaded from Resources and set
                // through overrideSprite.
                imgBase.overrideSprite = Resources.Load("Pictures/Cells/cell_my", typeof(Sprite)) as Sprite;
            } else {
                imgBase.overrideSprite = Resources.Load("Pictures/Cells/cell_other", typeof(Sprite)) as Sprite;
            }
        }
    }
}
