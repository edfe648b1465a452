// Offset layout of the hex grid: which columns are shoved by half a cell.
public enum HexGridType
{
	odd_q,
	even_q
}
