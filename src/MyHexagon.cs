/*
 * Finds and marks the battle board's hex cells by cube coordinates. Each lookup adds one arrDirs
 * step and searches the given cell list for that cube. FindByDir is the shared step: neighbours,
 * lines and side flags call it with or without the wall test. GetPosByNeighbours maps a cube
 * difference back to a side. Marking swaps the sprite of a child image, ImgChange, which is found
 * on first use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The hex cell of the battle map (flat-topped, offset columns). Direction i is side i of
/// arrboundType and of the borders: 0 up-right, then clockwise to 5 up, as SetPersonRotationByPos
/// turns a model -60*i degrees. A side of boundary type 1 is a wall.
/// </summary>
public class MyHexagon : Cell {

	/// <summary>
	/// Entry i is the cube step across side i, and entry (i+3)%6 is its negation: the same side
	/// seen from the other cell.
	/// </summary>
	private static readonly Vector3[] arrDirs = {
		new Vector3 (1, -1, 0), new Vector3 (1, 0, -1), new Vector3 (0, 1, -1),
		new Vector3 (-1, 1, 0), new Vector3 (-1, 0, 1), new Vector3 (0, -1, 1)
	};

	private Image imgChange;

	void Awake () {
		// The engine gives a serialized list field an empty list.
		if (listUnitMoveCostAdd == null) {
			listUnitMoveCostAdd = new List<Unit> ();
		}
	}

	public override Vector2 CubeToOffsetCoords (Vector3 cubeCoords) {
		float x = cubeCoords.x;
		if (HexGridType == HexGridType.even_q) {
			// The odd shift uses |x|%2, so negative odd columns count as odd. For example, x=3,
			// z=-1 gives row 0 on even_q and row 1 otherwise.
			return new Vector2 (x, cubeCoords.z + (x - Mathf.Abs (x) % 2) / 2);
		}
		return new Vector2 (x, cubeCoords.z + (x + Mathf.Abs (x) % 2) / 2);
	}

	public override int GetDistance (Cell other) {
		// Cube distance is half the summed axis differences: d=(2,-1,-1) gives 4/2=2.
		Vector3 d = CubeCoord - other.CubeCoord;
		return (int)(Mathf.Abs (d.x) + Mathf.Abs (d.y) + Mathf.Abs (d.z)) / 2;
	}

	public override List<Cell> GetNeighbours (List<Cell> cells) {
		List<Cell> ret = new List<Cell> ();
		for (int i = 0; i < 6; i++) {
			Cell c = FindByDir (cells, this, i, true);
			if (c != null) {
				ret.Add (c);
			}
		}
		return ret;
	}

	public override List<Cell> GetCellsByDir (List<Cell> cells, int iNum, int iPos, int iAttRange, byte iIsChange) {
		List<Cell> ret = new List<Cell> ();
		if (iPos < 0 || iPos > 5) {
			return ret;
		}
		// A melee line, or one that moves units, stops at walls.
		bool blnWall = iAttRange < 2 || iIsChange > 0;
		Cell cellNow = this;
		// Takes at most iNum steps and stops at the first missing or walled cell, so the list may
		// be shorter than iNum.
		for (int i = 0; i < iNum; i++) {
			cellNow = FindByDir (cells, cellNow, iPos, blnWall);
			if (cellNow == null) {
				break;
			}
			ret.Add (cellNow);
		}
		return ret;
	}

	public override List<Unit> GetUnitsByDir (List<Cell> cells, List<Unit> units, int iNum, int iPos) {
		// Range 2 with no change means walls never cut this line; null units are skipped.
		List<Cell> line = GetCellsByDir (cells, iNum, iPos, 2, 0);
		return units.FindAll (u => u != null && line.Contains (u.Cell));
	}

	public override int[] GetHasNeighbours (List<Cell> cells, bool blnJudgeBorderType = true) {
		int[] arrHas = new int[6];
		for (int i = 0; i < 6; i++) {
			arrHas [i] = FindByDir (cells, this, i, blnJudgeBorderType) != null ? 1 : 0;
		}
		return arrHas;
	}

	public override Vector2 GetOneGetNeighboursByPos (byte iPos) {
		// Gives the offset coordinates of that side's cube neighbour whether or not the cell
		// exists, ignoring walls; iPos must be 0..5.
		return CubeToOffsetCoords (CubeCoord + arrDirs [iPos]);
	}

	public override int GetPosByNeighbours (Cell cellNeighbour) {
		// The side that faces the other cell best; exact for a neighbour.
		Vector3 d = cellNeighbour.CubeCoord - CubeCoord;
		// Only a positive dot counts, so the cell itself gives -1. A neighbour scores 2 on its own
		// side and at most 1 elsewhere. Ties keep the lower side: d=(2,-1,-1) scores 3 on sides 0
		// and 1, giving 0.
		int iPos = -1;
		float fltBest = 0;
		for (int i = 0; i < 6; i++) {
			float fltDot = Vector3.Dot (d, arrDirs [i]);
			if (fltDot > fltBest) {
				fltBest = fltDot;
				iPos = i;
			}
		}
		return iPos;
	}

	public override Vector3 GetCellDimensions () {
		return transform.localScale;
	}

	public override void MarkAsReachable () {
		SetMark (CellGrid.spriteCanMove);
	}

	public override void MarkAsPath () {
		SetMark (CellGrid.spriteCanMove);
	}

	public override void MarkAsHighlighted () {
		SetMark (CellGrid.spriteChoose);
	}

	public override void MarkAsPathEnd () {
		SetMark (CellGrid.spriteChoose);
		Transform tfChoose = transform.parent.parent.FindChild ("CellChooseCanvas");
		if (tfChoose != null) {
			tfChoose.GetComponent<CellChooseCanvas> ().ShowChoose (gameObject);
		}
	}

	public override void MarkAsFirstChoose () {
		SetMark (CellGrid.spriteChooseBegin);
	}

	public override void MarkAsSkillRange () {
		SetMark (CellGrid.spriteCanSkill);
	}

	public override void UnMark () {
		if (GetImgChange () != null) {
			imgChange.gameObject.SetActive (false);
		}
	}

	private void SetMark (Sprite sprite) {
		if (GetImgChange () != null) {
			imgChange.sprite = sprite;
			imgChange.gameObject.SetActive (true);
		}
	}

	private Image GetImgChange () {
		// A failed lookup leaves the field null, so the search repeats on the next call.
		if (imgChange == null) {
			Transform tf = transform.Find ("CellCanvas/ImgChange");
			imgChange = tf != null ? tf.GetComponent<Image> () : null;
		}
		return imgChange;
	}

	private static Cell FindByDir (List<Cell> cells, Cell from, int iPos, bool blnWall) {
		// A wall on the side being left or on the neighbour's facing side blocks the step.
		if (blnWall && from.arrboundType [iPos] == 1) {
			return null;
		}
		Vector3 cube = from.CubeCoord + arrDirs [iPos];
		Cell c = cells.Find (x => x.CubeCoord == cube);
		if (c != null && blnWall && c.arrboundType [(iPos + 3) % 6] == 1) {
			return null;
		}
		return c;
	}
}
