/// <summary>
/// Declares shared enums and two interfaces, with no logic. One enum names player modes, one names
/// kinds of server request, and one names the game's interaction states with fixed integer values.
/// The interfaces set a data-module lifecycle and an event-handling contract.
/// </summary>
public enum PlayerModel {
    None,
    FirendModel,
}

/// <summary>
/// Members carry no explicit values, so each takes its declaration position, starting at zero.
/// </summary>
public enum PHPServetType
{
VersionVerification ,

Activity,

ActivityTimeRecording,

ThirdPaySwitch,

PayPalUnOrder,

RequestEmail,

OperateEmail,

OperationCollection,

adRank,

SingleActivity,

RequestRecharge,
}
	/// <summary>
	/// Each state has an explicit value, so its integer stays the same if members are reordered.
	/// </summary>
	public enum GameState
	{

        HomePage = 0,

        OpenUI =1,

        PlantingAndHarvest = 2,

        PlaceShopItem = 3,

        DercorationReplace=4,

        EditBuilding = 5,

		EditTerrain_And_Square =6,

		EditTerrain_Drag=7,

		Square_Drag=8,

		EditRoadAndFence=9,

		RecyclingRoadAndFence=10,

        EditModel_Building_And_Terrain=11,

		GMEdit=12,

		CaptureScreen=13,//截图
    };

    public interface IMode
    {
        void OnInitData(object obj);

        void OnLogin();

        void OnClear();

        void OnSave();

        bool IsLoginDatatOk { get; }

    }

    public interface IEventListener
    {
        bool HandleEvent(int id, object param1 = null, object param2 = null);

        int EventProority { get; }
    }
