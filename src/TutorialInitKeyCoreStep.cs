/*
 * A game step that sets up input and AI analysis for a tutorial fight and then finishes at once.
 * It builds a key facade for the player's fighter and an AI input for the opponent at the level of
 * the opponent's Ai component, and passes both to the game data's KeyCoreData. It then registers
 * both fighters with DistanceManager and stacks environment analyzers around a core analyzer,
 * passing the outermost one to EnvironmentManager. Finally it unlocks both fighters' Locker
 * components and calls OnFinished.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using UnityEngine;

public class TutorialInitKeyCoreStep : GameStep
{
	public TutorialInitKeyCoreStep(IGameData gameData) : base(gameData)
	{
	}

	public override void Start(SendEvent sendEvent)
	{
		Invoker player = new Invoker();
		CommandFactory factory = new CommandFactory();
		AiLevel aiLevel = Fighters.I.GetOpponentFor(Game.Profile.Data.Id).Root.GetComponent<Ai>().Level;

		IKeyController keyController = new InputKeyController(KeysConfig.I.GetKeys(KeyData.KeyType.Simple));

		keyController = new ScreenKeyController();

		KeyFacade keyPlayer = new KeyFacade(Fighters.I.Get(Game.Profile.Data.Id), keyController, factory , true);
		AiInputKey aiInputKey = new AiInputKey(Fighters.I.GetOpponentFor(Game.Profile.Data.Id), aiLevel, factory);

		KeyCoreData keyCoreData = GameData.GetData<KeyCoreData>() as KeyCoreData;
		keyCoreData.Init(keyPlayer, aiInputKey);


		DistanceManager.I.SetFighters(Fighters.I.Get(Game.Profile.Data.Id), Fighters.I.GetOpponentFor(Game.Profile.Data.Id));
		IEnvironmentAnalyzer environmentAnalyzer = new EnvironmentAnalyzerCore();
		// Each analyzer wraps the previous one, so this order sets the nesting and leaves
		// HealthAnalyzer outermost.
		environmentAnalyzer = new DistanceAnalyzer(environmentAnalyzer);
		environmentAnalyzer = new MotionAnalyzer(environmentAnalyzer);
		environmentAnalyzer = new DefenceAnalyzer(environmentAnalyzer);
		environmentAnalyzer = new BreakerAnalyzer(environmentAnalyzer);
		environmentAnalyzer = new FireballAnalyzer(environmentAnalyzer);
		environmentAnalyzer = new RateAnalyzer(environmentAnalyzer);
		environmentAnalyzer = new HealthAnalyzer(environmentAnalyzer);
		EnvironmentManager.I.Init(environmentAnalyzer);

		Fighters.I.Get(Game.Profile.Data.Id).Root.GetComponent<Locker>().Unlock();
		Fighters.I.GetOpponentFor(Game.Profile.Data.Id).Root.GetComponent<Locker>().Unlock();

		OnFinished();
	}

	public override void Update(float value = 0)
	{
	}

	public override string StepId
	{
		get { return "InitCameraStep"; }
	}
}
