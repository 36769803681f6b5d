/*
 * Holds one squad's makeup: up to two active rune ids, a giant unit id kept apart from the grid,
 * and unit cells placed on a 2 by 2 grid. Cells are stored twice, in a list that keeps insertion
 * order and in a dictionary keyed by grid position. AddCell, RemoveCell, SwapCells and ClearCells
 * update both together. A squad is built empty, copied from another squad, or read from a
 * Protos.Squad and checked against the roster and rune inventory; GetSquadProto writes it back.
 * Property setters and cell add, remove and swap call Change, and rune and unit lookups use
 * _domain or, when that is null, the injector's Domain.
 */
using System.Collections.Generic;
using UnityEngine;

public class SquadDO : DomainObject {

    /// <summary>
    /// AddRuneToSquad refuses any rune past this count rather than replacing an older one.
    /// </summary>
    public const int MAX_NUM_RUNES = 2;
    public const int MAX_NUM_UNITS = 5;
    /// <summary>
    /// Valid x runs from 0 to UNITS_WIDTH - 1 and valid y from 0 to UNITS_HEIGHT - 1 in ToPosition,
    /// ToX, ToY and ValidCellLocation alike.
    /// </summary>
    public const int UNITS_WIDTH = 2;
    public const int UNITS_HEIGHT = 2;

    private string _GiantUnitId;
    private string _Id;
    private readonly List<string> _activeRunes = new List<string>();
    private readonly List<SquadCellDO> _cells = new List<SquadCellDO>();
    /// <summary>
    /// Must hold exactly the cells in _cells, each under its current (x, y), which is why every
    /// cell change goes through the methods below instead of touching cells directly.
    /// </summary>
    private readonly Dictionary<Vector2, SquadCellDO> _cellMap = new Dictionary<Vector2, SquadCellDO>();
    private List<Protos.Difficulty> _RelativeDifficulty = new List<Protos.Difficulty>();

    public SquadDO() {
    }

    /// <summary>
    /// Builds new SquadCellDO objects rather than sharing the source's, so swapping positions in
    /// the copy leaves the original's cells and map unchanged; cells go through AddCell, so the
    /// same duplicate and bounds checks apply.
    /// </summary>
    public SquadDO(SquadDO copy) {
        foreach (string uuid in copy._activeRunes) {
            _activeRunes.Add(uuid);
        }
        foreach (SquadCellDO copyCell in copy._cells) {
            var cell = new SquadCellDO();
            cell.UUID = copyCell.UUID;
            cell.x = copyCell.x;
            cell.y = copyCell.y;
            AddCell(cell);
        }
        GiantUnitId = copy.GiantUnitId;
    }

    /// <summary>
    /// Runes missing from the inventory and cells whose unit is not in the roster are logged and
    /// skipped, and AddRuneToSquad and AddCell can still drop duplicates, runes past the limit or
    /// out-of-grid cells, so the result may hold less than the proto.
    /// </summary>
    public SquadDO(Protos.Squad squad, RosterDO roster, RunesDO inventory) {
        foreach (string runeUuid in squad.RuneId) {
            if (inventory.ContainsRune(runeUuid)) {
                AddRuneToSquad(runeUuid);
            } else {
                Debug.LogWarning("Could not find squad rune " + runeUuid + " in the inventory. Squad rune ignored.");
            }
        }
        foreach (Protos.SquadCell squadCell in squad.Cell) {
            if (roster.containsUnit(squadCell.UnitId)) {
                var cell = new SquadCellDO();
                cell.UUID = squadCell.UnitId;
                cell.x = squadCell.X;
                cell.y = squadCell.Y;
                AddCell(cell);
            } else {
                Debug.LogWarning("Could not find squad unit " + squadCell.UnitId + " in the roster. Squad unit ignored.");
            }
        }
        // The giant id is taken as given, without the roster check the cells get.
        GiantUnitId = squad.GiantUnitId;
    }

    /// <summary>
    /// Maps a grid cell to a column-major index: x = 1, y = 1 gives 1 + 1 * 2 = 3; any coordinate
    /// outside the grid gives -1.
    /// </summary>
    public static int ToPosition(int x, int y) {
        return (x >= 0 && x < UNITS_WIDTH && y >= 0 && y < UNITS_HEIGHT) ? y + x * UNITS_HEIGHT : -1;
    }

    /// <summary>
    /// Inverts ToPosition: for 3, ToY gives 3 % 2 = 1 and (3 - 1) / 2 = 1, so x = 1; indices
    /// outside 0 to 3 give -1.
    /// </summary>
    public static int ToX(int position) {
        return (position >= 0 && position < UNITS_WIDTH * UNITS_HEIGHT) ? ((position - ToY(position)) / UNITS_HEIGHT) : -1;
    }

    public static int ToY(int position) {
        return (position >= 0 && position < UNITS_WIDTH * UNITS_HEIGHT) ? position % UNITS_HEIGHT : -1;
    }

    public bool IsRuneActivated(string uuid) {
        return _activeRunes.Contains(uuid);
    }

    public bool IsRuneActivated(RuneDO rune) {
        return IsRuneActivated(rune.UUID);
    }

    /// <summary>
    /// Returns false without change for a rune already active or when MAX_NUM_RUNES are active;
    /// does not check the inventory, so callers such as the proto constructor do that first.
    /// </summary>
    public bool AddRuneToSquad(string uuid) {
        if (_activeRunes.Contains(uuid)) {
            return false;
        }
        if (_activeRunes.Count >= MAX_NUM_RUNES) {
            return false;
        }
        _activeRunes.Add(uuid);
        return true;
    }

    public bool RemoveRuneFromSquad(string uuid) {
        return _activeRunes.Remove(uuid);
    }

    /// <summary>
    /// A rune is dropped when the inventory no longer has it or reports it expired.
    /// </summary>
    private void RemoveExpiredSquadRunes() {
        List<string> runesToDelete = new List<string>();
        foreach (string squadRuneUuid in _activeRunes) {
            RuneDO runeFromInventory = (_domain ?? Injector.Instance.Get<Domain>()).Runes.GetRuneByUuid(squadRuneUuid);
            if (runeFromInventory == null || runeFromInventory.IsExpired) {
                runesToDelete.Add(squadRuneUuid);
            }
        }
        // Removal runs in a second loop because removing from _activeRunes while enumerating it
        // would make the foreach throw.
        foreach (string uuid in runesToDelete) {
            RemoveRuneFromSquad(uuid);
        }
    }

    /// <summary>
    /// Reading this prunes expired runes as a side effect and then returns a copy, so editing the
    /// returned list does not change the squad.
    /// </summary>
    public List<string> Runes {
        get {
            RemoveExpiredSquadRunes();
            return new List<string>(_activeRunes);
        }
    }

    /// <summary>
    /// A null or empty uuid never matches, since both the giant check and the cell check skip empty
    /// ids.
    /// </summary>
    public bool IsUnitInSquad(string uuid) {
        if (!string.IsNullOrEmpty(GiantUnitId) && uuid == GiantUnitId) {
            return true;
        }
        foreach (SquadCellDO cell in _cells) {
            if (!string.IsNullOrEmpty(cell.UUID) && uuid == cell.UUID) {
                return true;
            }
        }
        return false;
    }

    public bool IsUnitInSquad(UnitDO unit) {
        return IsUnitInSquad(unit.UUID);
    }

    /// <summary>
    /// Matches by unit definition id, so any unit sharing the definition of a squad member counts
    /// as in the squad, not just that exact unit.
    /// </summary>
    public bool IsUnitInSquad(UnitDefinitionDO unit) {
        if (!string.IsNullOrEmpty(GiantUnitId)) {
            int giantId = (_domain ?? Injector.Instance.Get<Domain>()).Roster.GetUnitByUuid(GiantUnitId).UnitDef.Id;
            if (unit.Id == giantId) {
                return true;
            }
        }

        foreach (SquadCellDO cell in _cells) {
            if (!string.IsNullOrEmpty(cell.UUID)) {
                int cellId = (_domain ?? Injector.Instance.Get<Domain>()).Roster.GetUnitByUuid(cell.UUID).UnitDef.Id;
                if (unit.Id == cellId) {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Grid cells are searched before the giant slot; removing the giant sets its id to an empty
    /// string, which the other checks treat as no giant.
    /// </summary>
    public bool RemoveUnitFromSquad(string uuid) {
        if (string.IsNullOrEmpty(uuid)) {
            return false;
        }
        SquadCellDO cellMatchingUuid = null;
        foreach (SquadCellDO cell in _cells) {
            if (cell.UUID == uuid) {
                cellMatchingUuid = cell;
                break;
            }
        }
        if (cellMatchingUuid != null) {
            RemoveCell(cellMatchingUuid);
            return true;
        }
        if (!string.IsNullOrEmpty(GiantUnitId) && GiantUnitId == uuid) {
            GiantUnitId = string.Empty;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts cells with a non-empty unit id plus one for a giant, so an empty squad gives 0.
    /// </summary>
    public int NumberOfUnitsInSquad {
        get {
            int count = 0;
            foreach (SquadCellDO cell in _cells) {
                if (!string.IsNullOrEmpty(cell.UUID)) {
                    count++;
                }
            }
            if (!string.IsNullOrEmpty(GiantUnitId)) {
                count++;
            }
            return count;
        }
    }

    public bool IsEmpty {
        get { return NumberOfUnitsInSquad == 0; }
    }

    public List<Protos.Difficulty> RelativeDifficulty {
        get { return _RelativeDifficulty; }
        set { _RelativeDifficulty = value; Change(); }
    }

    public string GiantUnitId {
        get { return _GiantUnitId; }
        set {
            _GiantUnitId = value;
            Change();
        }
    }

    public string Id {
        get { return _Id; }
        set { _Id = value; Change(); }
    }

    /// <summary>
    /// The list is new but the SquadCellDO objects are the same ones, so moving a cell must go
    /// through SwapCells to keep _cellMap in step.
    /// </summary>
    public List<SquadCellDO> Cells {
        get { return new List<SquadCellDO>(_cells); }
    }

    /// <summary>
    /// Cell units come first in list order and the giant, when set, comes last.
    /// </summary>
    public IEnumerable<string> UnitUUIDs {
        get {
            var uuids = new List<string>();
            foreach (var cell in Cells) {
                if (cell != null && !string.IsNullOrEmpty(cell.UUID)) {
                    uuids.Add(cell.UUID);
                }
            }

            if (!string.IsNullOrEmpty(GiantUnitId)) {
                uuids.Add(GiantUnitId);
            }
            return uuids;
        }
    }

    /// <summary>
    /// Returns an empty string both for an empty position and for coordinates outside the grid.
    /// </summary>
    public string GetUnitAtLocation(int x, int y) {
        SquadCellDO cell;
        _cellMap.TryGetValue(new Vector2(x, y), out cell);
        return (cell != null) ? cell.UUID : string.Empty;
    }

    public SquadCellDO GetSquadCellForUnitUuid(string uuid) {
        foreach (SquadCellDO cell in _cells) {
            if (cell.UUID.Equals(uuid)) {
                return cell;
            }
        }
        return null;
    }

    public void ClearCells() {
        _cells.Clear();
        _cellMap.Clear();
    }

    /// <summary>
    /// Checks run in order: a unit id already in the squad fails first, then an out-of-grid
    /// position, each with a warning; on success the cell goes into both the list and the map.
    /// </summary>
    public bool AddCell(SquadCellDO cell) {
        if (!NotDuplicateUnitUUID(cell)) {
            Debug.LogWarning("Invalid cell UUID, returning.");
            return false;
        }
        if (!ValidCellLocation(cell)) {
            Debug.LogWarning("Invalid cell location, returning.");
            return false;
        }
        var lookup = new Vector2(cell.x, cell.y);
        _cells.Add(cell);
        _cellMap.Add(lookup, cell);
        Change();
        return true;
    }

    /// <summary>
    /// Needs the cell's unit id to be present already, its position in the grid and that position
    /// occupied in the map; otherwise returns false with no change.
    /// </summary>
    public bool RemoveCell(SquadCellDO cell) {
        if (NotDuplicateUnitUUID(cell)) {
            return false;
        }
        if (!ValidCellLocation(cell)) {
            return false;
        }
        var lookup = new Vector2(cell.x, cell.y);
        SquadCellDO found;
        if (!_cellMap.TryGetValue(lookup, out found)) {
            return false;
        }
        _cells.Remove(cell);
        _cellMap.Remove(lookup);
        Change();
        return true;
    }

    /// <summary>
    /// Swaps the _cellMap entries and the cells' own x and y. Their order in _cells stays as it
    /// was.
    /// </summary>
    public bool SwapCells(SquadCellDO cellA, SquadCellDO cellB) {
        // Fails when both cells carry the same unit id, when either position is outside the grid,
        // or when either position is empty in the map.
        if (cellA.UUID == cellB.UUID) {
            return false;
        }
        if (!ValidCellLocation(cellA) || !ValidCellLocation(cellB)) {
            return false;
        }
        var lookupA = new Vector2(cellA.x, cellA.y);
        SquadCellDO foundA;
        if (!_cellMap.TryGetValue(lookupA, out foundA)) {
            return false;
        }
        var lookupB = new Vector2(cellB.x, cellB.y);
        SquadCellDO foundB;
        if (!_cellMap.TryGetValue(lookupB, out foundB)) {
            return false;
        }
        // Example: A at (0, 0) and B at (1, 1) end with the map holding B at (0, 0) and A at (1,
        // 1), and A.x, A.y become 1, 1 while B becomes 0, 0.
        _cellMap[lookupA] = cellB;
        _cellMap[lookupB] = cellA;
        int tmpX = cellA.x;
        int tmpY = cellA.y;
        cellA.x = cellB.x;
        cellA.y = cellB.y;
        cellB.x = tmpX;
        cellB.y = tmpY;
        Change();
        return true;
    }

    private bool ValidCellLocation(SquadCellDO cell) {
        return cell.x >= 0 && cell.x < UNITS_WIDTH && cell.y >= 0 && cell.y < UNITS_HEIGHT;
    }

    /// <summary>
    /// Returns false when some existing cell already carries this unit id, so AddCell uses it to
    /// block duplicates and RemoveCell uses its negation to require presence.
    /// </summary>
    private bool NotDuplicateUnitUUID(SquadCellDO cell) {
        foreach (SquadCellDO otherCell in _cells) {
            if (otherCell.UUID.Equals(cell.UUID)) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Writes cells, rune ids and the giant id, which the Protos.Squad constructor reads back.
    /// </summary>
    public Protos.Squad GetSquadProto() {
        var squad = new Protos.Squad();
        foreach (SquadCellDO cell in Cells) {
            squad.Cell.Add(
                new Protos.SquadCell {
                    UnitId = cell.UUID,
                    X = cell.x,
                    Y = cell.y
                }
            );
        }
        // Reads _activeRunes directly, so unlike the Runes property this does not prune expired
        // runes first.
        foreach (string runeUuid in _activeRunes) {
            squad.RuneId.Add(runeUuid);
        }
        squad.GiantUnitId = GiantUnitId;
        return squad;
    }
}
