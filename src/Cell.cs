/*
 * Abstract base for one hexagonal map cell, holding its offset coordinate, occupancy, obstacle
 * flag and movement cost, while subclasses supply geometry, neighbours and highlighting. CubeCoord
 * derives cube coordinates from the offset coordinate for the two column-offset layouts. Border
 * overlays are created as children of tfCellCanvas and kept per border type in dicBorder until
 * removed. Movement cost is MovementCost, which tracks the current terrain add-on, plus 100 for
 * each registered passive-skill unit that affects the moving unit. Clicks raise CellClicked,
 * except during the guide, where many steps accept only particular cells.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;

/// <summary>
/// Cell abstract class.
/// Provides an interface for some methods.
/// </summary>
public abstract class Cell : Base, IGraphNode, IPointerClickHandler{

	/// <summary>
	/// 血条Canvas
	/// </summary>
	public Transform tfCellCanvas;

	// Type of the hexagonal grid
	[HideInInspector] 
	public HexGridType HexGridType;

	// The offset hexagonal coordinates
	[HideInInspector]
	[SerializeField]
	private Vector2 _offsetCoord;

	/// <summary>
	/// ID
	/// </summary>
	[HideInInspector]
	public int iID;

	/// <summary>
	/// 格子高度
	/// </summary>
	public int iCellHeight;

	/// <summary>
	/// Occupancy flag; IsCellNotTaken returns its negation unless a subclass overrides it.
	/// </summary>
	public bool IsTaken;

	// The unit INDEX currently being being occupied
	public int iTakenUnit = -1;

	// Is the cell marked as impassable?
	public bool IsObstacle;

	// By default, the movement cost of all cells is 1
	// This is used by the pathfinding algorithms
	[HideInInspector]
	public int MovementCost = 1;

	/// <summary>
	/// 各边的按理塑型 MeshRender[] 数组
	/// </summary>
	public MeshRenderer[] arrGoAddRenders;

	/// <summary>
	/// 道路地形额外的移动消耗
	/// </summary>
	public int iMoveExtra;

	/// <summary>
	/// Units registered by AddPassiveSkillEff for passive model 10002, each at most once;
	/// GetMovementCost adds 100 for each one that affects the mover and skips the list when it is
	/// null.
	/// </summary>
	public List<Unit> listUnitMoveCostAdd;

	/// <summary>
	/// 各边边界类型
	/// </summary>
	public int[] arrboundType = new int[6];

	/// <summary>
	/// 开始时已选中
	/// </summary>
	public bool blnCellBeginChoose;

	/// <summary>
	/// 开始时 - 对手或者背景选中
	/// </summary>
	public bool blnCellBeginOther;

	/// <summary>
	/// Current terrain add-on; the skill terrain change replaces it with Swamp unless it is Tower.
	/// </summary>
	public CellsAddType cellAddType;

	/// <summary>
	/// Terrain saved before the first skill change; No means no change is active, which is what
	/// RemoveCellTypeSkillEff checks.
	/// </summary>
	public CellsAddType cellAddTypeOriginal = CellsAddType.No;

	/// <summary>
	/// Model for cellAddType whose MoveCost is counted inside MovementCost, so each terrain swap
	/// subtracts the old cost before adding the new one.
	/// </summary>
	public CellTypeModelClass cellAddModelClass;

	/// <summary>
	/// Raised with this cell as sender at the end of OnPointerClick, unless the guide checks return
	/// first.
	/// </summary>
	public event EventHandler CellClicked;

	/// <summary>
	/// Overlay objects per border type, so RemoveBorders can destroy exactly those created for that
	/// type.
	/// </summary>
	private Dictionary<CellAddBorderType, List<GameObject>> dicBorder = new Dictionary<CellAddBorderType, List<GameObject>>();

	/// <summary>
	/// The cube coord.
	/// </summary>
	public Vector3 CubeCoord {
		get {
			Vector3 tmpCoord = new Vector3 ();
			switch (HexGridType) {
			case HexGridType.odd_q:
				tmpCoord.x = OffsetCoord.x;
				// odd_q with offset (3,2) gives x = 3 and z = 2 - (3+1)/2 = 0, so y = -3; the
				// abs-mod term keeps the numerator even for negative columns too, and x+y+z is
				// always 0.
				tmpCoord.z = OffsetCoord.y - (OffsetCoord.x + Mathf.Abs (OffsetCoord.x) % 2) / 2;
				tmpCoord.y = -tmpCoord.x - tmpCoord.z;
				break;
			case HexGridType.even_q:
				tmpCoord.x = OffsetCoord.x;
				// even_q subtracts the parity instead: (3,2) gives z = 2 - (3-1)/2 = 1 and y = -4.
				tmpCoord.z = OffsetCoord.y - (OffsetCoord.x - Mathf.Abs (OffsetCoord.x) % 2) / 2;
				tmpCoord.y = -tmpCoord.x - tmpCoord.z;
				break;
			}
			// A HexGridType matching neither case returns the zero vector.
			return tmpCoord;
		}
	}

	/// <summary>
	/// 技能ID 大于0时显示技能范围标识，小于或等于0不显示技能范围标识
	/// </summary>
	[HideInInspector]
	private int _skillID;

	/// <summary>
	/// The offset.
	/// </summary>
	public Vector2 OffsetCoord {
		get {
			return _offsetCoord;
		}
		set {
			_offsetCoord = value;
		}
	}

	/// <summary>
	/// Setting the ID calls ShowSkillEff every time, even when the value is unchanged.
	/// </summary>
	public int SkillID {
		get {
			return _skillID;
		}
		set {
			_skillID = value;
			if (_skillID > 0) {
				ShowSkillEff (true);
			} else {
				ShowSkillEff (false);
			}
		}
	}

	abstract public Vector2 CubeToOffsetCoords (Vector3 cubeCoords);

	abstract public int GetDistance (Cell other);

	abstract public List<Cell> GetNeighbours (List<Cell> cells);

	abstract public List<Cell> GetCellsByDir (List<Cell> cells, int iNum, int iPos, int iAttRange,byte iIsChange);

	abstract public List<Unit> GetUnitsByDir (List<Cell> cells, List<Unit> units, int iNum, int iPos);

	abstract public int[] GetHasNeighbours (List<Cell> cells, bool blnJudgeBorderType = true);

	abstract public Vector2 GetOneGetNeighboursByPos (byte iPos);

	abstract public int GetPosByNeighbours (Cell cellNeighbour);

	abstract public Vector3 GetCellDimensions ();

	abstract public void MarkAsReachable ();

	abstract public void MarkAsPath ();

	abstract public void MarkAsHighlighted ();

	abstract public void UnMark ();

	abstract public void MarkAsPathEnd ();

	abstract public void MarkAsFirstChoose ();

	abstract public void MarkAsSkillRange ();

	/// <summary>
	/// Bridges IGraphNode to the abstract Cell overload through an as-cast, so a node that is not a
	/// Cell reaches the overload as null.
	/// </summary>
	public int GetDistance (IGraphNode other) {
		return GetDistance (other as Cell);
	}

	public virtual bool IsCellNotTaken() {
		return !this.IsTaken;
	}

	/// <summary>
	/// 技能剖面图汇总
	/// </summary>
	/// <param name="blnShow">Bln show.</param>
	public void ShowSkillEff(bool blnShow) {
	}

	/// <summary>
	/// 添加边界
	/// </summary>
	/// <param name="arrHas">Arr has.</param>
	/// <param name="borderType">Border type.</param>
	public void AddBorders(int[] arrHas, CellAddBorderType borderType) {

		List<GameObject> listGo = new List<GameObject> ();
		for (int i = 0; i < arrHas.Length; i++) {
			// A border image is created for every index whose entry is 0; other values get none.
			if (arrHas [i] == 0) {
				GameObject goTmp = null;

				if (borderType == CellAddBorderType.SkillBorderMy) {
					goTmp = UIManager.GetInstance ().AddChild (tfCellCanvas, EUIType.Cells_ImgCellOrangeBorder);
				} else {
					goTmp = UIManager.GetInstance ().AddChild (tfCellCanvas, EUIType.Cells_ImgCellRedBorder);
				}

				// Rotates each image to its side: index 0 gets -60 degrees and index 5 gets -360.
				goTmp.transform.localEulerAngles = new Vector3 (0, 0, -(i+1) * 60);
				listGo.Add (goTmp);
			}
		}

		// Replaces any list stored earlier for this type.
		dicBorder [borderType] = listGo;
	}

	/// <summary>
	/// 移除边界
	/// </summary>
	/// <param name="borderType">Border type.</param>
	public void RemoveBorders(CellAddBorderType borderType = CellAddBorderType.Nomal) {
		// Removing a type that has no entry does nothing; with no argument the Nomal type is
		// removed.
		if (dicBorder.ContainsKey(borderType)) {
			List<GameObject> listGo = dicBorder [borderType];
			if (listGo != null) {
				foreach (GameObject goTmp in listGo) {
					Destroy (goTmp);
				}
			}
			dicBorder.Remove (borderType);
		}
	}

	public void RemoveAllBorders() {
		if (dicBorder != null && dicBorder.Count > 0) {
			// Iterates a copy because RemoveBorders deletes keys from dicBorder, and changing a
			// dictionary while enumerating it throws.
			foreach (KeyValuePair<CellAddBorderType, List<GameObject>> kvp in new List<KeyValuePair<CellAddBorderType, List<GameObject>>> (dicBorder)) {
				RemoveBorders (kvp.Key);
			}
		}
	}

	#region 被动技能

	/// <summary>
	/// 增加光环影响
	/// </summary>
	/// <param name="unitSkill">Unit skill.</param>
	public void AddPassiveSkillEff(Unit unitSkill) {

		// The cell referenced by the skill unit's own Cell is never affected.
		if (unitSkill.Cell.Equals (this)) {
			return;
		}

		//  沼泽
		if (unitSkill.skillPassive.ModelID == 10002) {
			// The IndexOf check keeps each unit in the list once, so repeat calls do not stack the
			// 100 cost.
			int index = listUnitMoveCostAdd.IndexOf (unitSkill);
			if (index == -1) {
				listUnitMoveCostAdd.Add (unitSkill);
			}
		}
	}

	/// <summary>
	/// 移除技能影响
	/// </summary>
	/// <param name="unitSkill">Unit skill.</param>
	public void RemovePassiveSkillEff(Unit unitSkill) {

		//  沼泽
		if (unitSkill.skillPassive.ModelID == 10002) {
			// Removing a unit that was never registered is ignored.
			int index = listUnitMoveCostAdd.IndexOf (unitSkill);
			if (index != -1) {
				listUnitMoveCostAdd.RemoveAt (index);
			}
		}
	}

	/// <summary>
	/// Gets the movement cost.
	/// </summary>
	/// <returns>The movement cost.</returns>
	/// <param name="unitMove">Unit move.</param>
	public int GetMovementCost(Unit unitMove) {
		
		int iCost = this.MovementCost;
		
		if (listUnitMoveCostAdd != null) {
			
			foreach (Unit unit in listUnitMoveCostAdd) {
				
				// A unit's own passive never slows it.
				if (unit.Equals (unitMove)) {
					continue;
				}
				
				// ATTCATEGORY 1:友军  2:敌军


				if (unit.skillPassive.ModelClass.AttCategory == 1) {
					// 友军

					if (unitMove.PlayerNumber.Equals (unit.PlayerNumber)) {
						// 友军
						continue;
					}

				} else if (unit.skillPassive.ModelClass.AttCategory == 2) {
					// 敌军

					if (!unitMove.PlayerNumber.Equals (unit.PlayerNumber)) {
						// 移动单位和技能触发单位不为同一方时不引起影响
						continue;
					}
				}
				// Category 1 spares movers on the skill owner's side, category 2 spares the other
				// side, and any other category affects every mover; base cost 2 with two affecting
				// units gives 202.
				iCost += 100;
			}
		}
		
		return iCost;
	}

	#endregion 被动技能

	#region 技能改变地形

	/// <summary>
	/// 技能改变地形增加效果
	/// </summary>
	public bool AddChangeCellTypeSkillEff (Unit unitSkill) {

		// 反选武僧更改地形为沼泽
		if (unitSkill.skillChoose.ModelID == 10406 && cellAddType != CellsAddType.Tower) {

			// Removing the old add-on's cost first keeps MovementCost as base plus one add-on:
			// cost 3 with an add-on of MoveCost 2 drops to 1, then gains the swamp's cost.
			if (cellAddModelClass != null) {
				MovementCost -= cellAddModelClass.MoveCost;
			}
			// A cell that a skill has already changed keeps the terrain saved by the first change.
			if (cellAddTypeOriginal == CellsAddType.No) {
				cellAddTypeOriginal = cellAddType;
			}
			cellAddType = CellsAddType.Swamp;
			// The enum value doubles as the model ID for the lookup; a null result adds no cost.
			cellAddModelClass = CellTypeClass.GetCellModelClassByModelID ((int)cellAddType);
			if (cellAddModelClass != null) {
				MovementCost += cellAddModelClass.MoveCost;
			}

			// True tells the caller the terrain changed; other skills or Tower cells return false
			// with nothing changed.
			return true;
		}

		return false;
	}
	/// <summary>
	/// 技能改变地形移除效果
	/// </summary>
	public void RemoveCellTypeSkillEff () {

		// This runs only after a successful change. The saved terrain is cleared once restored, so
		// calling it again changes nothing.
		if (cellAddTypeOriginal != CellsAddType.No) {

			// Reverses the swap in the same order: subtract the current add-on's cost, restore the
			// saved type, clear the saved type, then add the restored model's cost.
			if (cellAddModelClass != null) {
				MovementCost -= cellAddModelClass.MoveCost;
			}
			cellAddType = cellAddTypeOriginal;
			cellAddTypeOriginal = CellsAddType.No;
			cellAddModelClass = CellTypeClass.GetCellModelClassByModelID ((int)cellAddType);
			if (cellAddModelClass != null) {
				MovementCost += cellAddModelClass.MoveCost;
			}
		}
	}

	#endregion 技能改变地形

	/// <summary>
	/// Raises the pointer click event.
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerClick(PointerEventData eventData) {

		// 点击当前Cell

		// Guide
		if (base.JudgeIsNewer ()) {
			// Guide steps up to the first listed threshold accept only sub-step 3 on cell (3,2),
			// which moves the guide to sub-step 4; every other click is ignored.
			if (iGuideStep <= this.AppDelegate.arrGuideStepMapOPenTo [1]) {
				if (iGuideStepSec == 3) {
					if (this.OffsetCoord.x == 3 && this.OffsetCoord.y == 2) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						matchMainController.ChangeStepSecond (4);
					} else {
						return;
					}
				} else {
					return;
				}
			} else if (iGuideStep == this.AppDelegate.arrGuideStepMapOPenTo [2]) {
				// Sub-steps 1 and 3 accept cells (1,3) or (1,4) and advance one sub-step; at
				// sub-step 1 the chosen cell also sets iLiBei to 2 or 1.
				if (iGuideStepSec == 1 || iGuideStepSec == 3) {
					if (this.OffsetCoord.x == 1 && this.OffsetCoord.y == 3) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						if (iGuideStepSec == 1) {
							matchMainController.iLiBei = 2;
						}
						matchMainController.ChangeStepSecond (iGuideStepSec + 1);
					} else if (this.OffsetCoord.x == 1 && this.OffsetCoord.y == 4) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						if (iGuideStepSec == 1) {
							matchMainController.iLiBei = 1;
						}
						matchMainController.ChangeStepSecond (iGuideStepSec + 1);
					} else {
						return;
					}
				} else if (iGuideStepSec == 6) {
					if (this.OffsetCoord.x == 4 && this.OffsetCoord.y == 4) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						// The outer check has fixed y at 4, so an unset iPos of 0 becomes 2 here.
						if (matchMainController.iPos == 0) {
							if (this.OffsetCoord.y == 4) {
								matchMainController.iPos = 2;
							} else {
								matchMainController.iPos = 1;
							}
							matchMainController.ChangeStepSecond (7);
						} else {
							matchMainController.ChangeStepSecond (7);
						}
					} else {
						return;
					}
				} else if (iGuideStepSec == 7) {
					if (this.OffsetCoord.x == 4 && (this.OffsetCoord.y == 4 || this.OffsetCoord.y == 3)) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						// Sub-step 7 accepts only the cell matching iPos: (4,4) when iPos is 2,
						// (4,3) when it is 1.
						if ((matchMainController.iPos == 2 && this.OffsetCoord.y == 4) || (matchMainController.iPos == 1 && this.OffsetCoord.y == 3)) {
							matchMainController.ChangeStepSecond (8);
						} else {
							return;
						}
					} else {
						return;
					}
				} else if (iGuideStepSec == 9) {
					if (this.OffsetCoord.x == 4 && (this.OffsetCoord.y == 4 || this.OffsetCoord.y == 3)) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						// Sub-steps 9 and 10 use the opposite pairing: (4,4) for iPos 1, (4,3) for
						// iPos 2.
						if ((matchMainController.iPos == 1 && this.OffsetCoord.y == 4) || (matchMainController.iPos == 2 && this.OffsetCoord.y == 3)) {
							matchMainController.ChangeStepSecond (10);
						} else {
							return;
						}
					} else {
						return;
					}
				} else if (iGuideStepSec == 10) {
					if (this.OffsetCoord.x == 4 && (this.OffsetCoord.y == 4 || this.OffsetCoord.y == 3)) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						if ((matchMainController.iPos == 1 && this.OffsetCoord.y == 4) || (matchMainController.iPos == 2 && this.OffsetCoord.y == 3)) {
							matchMainController.ChangeStepSecond (11);
						} else {
							return;
						}
					} else {
						return;
					}
				} else if (iGuideStepSec == 19) {

				} else {
					// Sub-step 19 lets any cell through to CellClicked; every other sub-step of
					// this guide step is blocked.
					return;
				}
			} else if (iGuideStep == this.AppDelegate.arrGuideStepMapOPenTo [3]) {
				// Any cell passes here at sub-steps 5 or 0; the step at index 5 below does the
				// same for 2 or 0.
				if (iGuideStepSec == 5 || iGuideStepSec == 0) {

				} else {
					return;
				}
			} else if (iGuideStep == this.AppDelegate.arrGuideStepMapOPenTo [4]) {
				// Sub-steps 2 and 3 advance by one only from cell (3,2).
				if (iGuideStepSec == 2 || iGuideStepSec == 3) {
					if (this.OffsetCoord.x == 3 && this.OffsetCoord.y == 2) {
						MatchMainController matchMainController = GameObject.Find ("MatchMainController").GetComponent<MatchMainController> ();
						matchMainController.ChangeStepSecond (iGuideStepSec + 1);
					} else {
						return;
					}
				} else {
					return;
				}
			} else if (iGuideStep == this.AppDelegate.arrGuideStepMapOPenTo [5]) {
				if (iGuideStepSec == 2 || iGuideStepSec == 0) {

				} else {
					return;
				}
			}
		}
		// Guide steps matching no branch also reach here; the null check skips raising when nobody
		// has subscribed.
		if (CellClicked != null)
			CellClicked (this, new EventArgs ());
	}

}
