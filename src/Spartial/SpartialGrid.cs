/*
 * Sorts units into a fixed grid of cells over a 2.665 by 2 world area centred on the origin, so
 * area queries only look at cells. QuadTree builds the cells in Awake. Move shifts a unit from the
 * cell it records to the cell under its position and raises OnItemRemoved when it leaves a cell.
 * SelectColumn returns the cells that overlap some bounds or a building's footprint. GridColumn
 * writes its own reference into each unit it holds, so the set and the unit's gridColumn change
 * together.
 */
using UnityEngine;
using System.Collections.Generic;
using Libs;
using NewUnits;
using Buildings;

namespace Spartial
{
	public class GridColumn
	{
		public Vector2 position;
		public Vector2 size;
		private HashSet<Unit> _items = new HashSet<Unit>();

		public GridColumn(Vector2 position, Vector2 size)
		{
			this.position = position;
			this.size = size;
		}

		public Bounds2D bounds
		{
			get { return new Bounds2D(position, size); }
		}

		public HashSet<Unit> items
		{
			get { return _items; }
		}

		public void OnDrawGizmos()
		{
			Gizmos.DrawWireCube((Vector3) position, (Vector3) size);
		}

		public void RemoveItem(Unit item)
		{
			if(item == null) return;
			items.Remove(item);
			item.gridColumn = null;
		}
		
		public void InsertItem(Unit item)
		{
			if(item == null) return;
			item.gridColumn = this;
			items.Add(item);
		}
		
		public void Destroy()
		{
			if(_items != null) _items.Clear();
			_items = null;
		}
	}

	public class QuadTree : MonoSingleton<QuadTree>
	{
		public System.Action<Unit> OnItemRemoved;

		protected GridColumn[] grid;
		protected Vector2 numBlocks;
		protected Vector2i intGridSize;
		private Vector2 _gridSize;
		protected Vector2 oneBlockSize;
		
		protected Vector2 gridSize
		{
			get { return _gridSize; }
			set
			{
				// intGridSize gives the array size, so it must change whenever the size changes.
				intGridSize = new Vector2i(value * 10f); //To int: 26.65, 20
				_gridSize = value;
			}
		}

		#region Monobehaviour
		private void Awake()
		{
			// Ten blocks per axis make each cell 0.2665 by 0.2.
			numBlocks = new Vector2(10f, 10f);
			gridSize = new Vector2(2.665f, 2f); //Gridsize
			SetupGrid();
		}
		#endregion
		
		private void SetupGrid()
		{
			// The array is sized from intGridSize and not numBlocks, so slots that GridIndex never
			// hits stay null, and every lookup skips them.
			grid = new GridColumn[intGridSize.x * intGridSize.y];
			oneBlockSize = new Vector2(gridSize.x / numBlocks.x, gridSize.y / numBlocks.y);
			//We create a first block who's start from camera's bottom-left to top-right
			Vector2 origin = Vector2.zero - gridSize * 0.5f + oneBlockSize * 0.5f;
			//Create blocks	
			float sx = 0f;
			// Steps by one cell size on each axis and places a cell at each centre until the span
			// is covered.
			while(sx < gridSize.x)
			{
				float sy = 0f;
				while(sy < gridSize.y)
				{
					Vector2 column = origin + new Vector2(sx, sy);
					grid[GridIndex(column)] = new GridColumn(column, oneBlockSize);
					sy += oneBlockSize.y;
				}
				sx += oneBlockSize.x;
			}
		}
		
		private int GridIndex(Vector2 pos)
		{
			// Turns the position into a fraction of the grid shifted by 0.5 and scales it by 10 to
			// a cell coordinate, then indexes row-major with intGridSize.x as the stride, e.g.
			// (0,0) gives (5,5) and index 5 * intGridSize.x + 5.
			Vector2 d = new Vector2(pos.x / gridSize.x, pos.y / gridSize.y) + Vector2.one * 0.5f;
			Vector2i i = new Vector2i(d * 10f);
			return i.y * intGridSize.x + i.x;
		}

		private void OnDrawGizmos()
		{
			if(grid == null) return;
			
			Vector2 currentMousePosition = (Vector2) MouseController.GetInstance().worldPosition;
			
			Gizmos.color = Color.blue;
			Gizmos.DrawWireCube((Vector3) currentMousePosition, (Vector3) oneBlockSize);
			
			Gizmos.color = Color.red;
			GridColumn column = GetGridColumn(currentMousePosition);
			if(column != null) column.OnDrawGizmos();
		}
		
		public GridColumn GetGridColumn(Unit item)
		{
			if(item == null) return null;
			return GetGridColumn((Vector2) item.position);
		}
		
		public GridColumn GetGridColumn(Vector2 position)
		{
			int c = GridIndex(position);
			// Out-of-range indices give null, and so does an in-range slot that was never filled.
			if(grid == null || c < 0 || c >= grid.Length) return null;
			return grid[c];
		}
		
		public void Move(Unit item)
		{
			if(item == null) return;
			GridColumn targetColumn = GetGridColumn(item);
			GridColumn currentColumn = item.gridColumn;
			// The same cell, including both null, is a no-op and raises no event.
			if(targetColumn == currentColumn) return;
			
			if(currentColumn != null)
			{
				currentColumn.RemoveItem(item);
				// Fires only if the unit had a cell, even when it moves off the grid.
				_OnItemRemoved(item);
			}
			// A unit off the grid is left with gridColumn null.
			if(targetColumn != null) targetColumn.InsertItem(item);
		}
		
		public List<GridColumn> SelectColumn(Bounds2D bounds)
		{
			List<GridColumn> columns = new List<GridColumn>();
			for(int i=0;i<grid.Length;i++)
			{
				GridColumn column = grid[i];
				if(column == null) continue;
				if(bounds.Intersects(column.bounds))
				{
					columns.Add(column);
				}
			}
			return columns;
		}
		
		public List<GridColumn> SelectColumn(Building building)
		{
			// The bounds sit at the building's position with a size of twice its radius.
			return SelectColumn(new Bounds2D((Vector2) building.position, building.radius * 2f));
		}

		private void _OnItemRemoved(Unit item)
		{
			if(OnItemRemoved != null) OnItemRemoved(item);
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			
			if(grid != null)
			{
				// Clears each column's unit set; the units' own gridColumn values are left as they
				// are.
				for(int i=grid.Length-1;i>=0;i--)
				{
					GridColumn column = grid[i];
					if(column == null) continue;
					column.Destroy();
				}
			}
			grid = null;
		}
	}
}
