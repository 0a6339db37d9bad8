/*
 * Sets up control for a fight between the local player and one opponent: a key facade for the
 * player's fighter and AI input for the opponent, sharing one command factory, both stored in
 * KeyCoreData, plus the fighter pair registered with the distance manager and a stack of
 * environment analyzers handed to the environment manager.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;

public class InitKeyCoreStep : GameStep
{

    public InitKeyCoreStep(IGameData gameData) : base(gameData)
    {
    }
	
	public override void Start(SendEvent sendEvent)
	{
        Invoker invoker = new Invoker();
        CommandFactory commandFactory = new CommandFactory();

        var aiLevel = Fighters.I.GetOpponentFor(Game.Profile.Data.Id).Root.GetComponent<Ai>().Level;
        IKeyController keyController = new InputKeyController(KeysConfig.I.GetKeys(KeyData.KeyType.Simple));
		// This assignment replaces the config-based controller just built, so the facade receives
		// the screen controller.
		keyController = new ScreenKeyController();
		var keyFacade = new KeyFacade(Fighters.I.Get(Game.Profile.Data.Id), keyController, commandFactory, false);
        AiInputKey aiInputKey = new AiInputKey(Fighters.I.GetOpponentFor(Game.Profile.Data.Id), aiLevel, commandFactory);

        (GameData.GetData<KeyCoreData>() as KeyCoreData).Init(keyFacade, aiInputKey);

        DistanceManager.I.SetFighters(Fighters.I.Get(Game.Profile.Data.Id), Fighters.I.GetOpponentFor(Game.Profile.Data.Id));

        IEnvironmentAnalyzer environmentAnalyzer = new EnvironmentAnalyzerCore();

        // Each analyzer wraps the one before it, so HealthAnalyzer ends outermost and
        // EnvironmentAnalyzerCore innermost; moving a line changes its place in the chain.
        environmentAnalyzer = new DistanceAnalyzer(environmentAnalyzer);
        environmentAnalyzer = new MotionAnalyzer(environmentAnalyzer);
        environmentAnalyzer = new DefenceAnalyzer(environmentAnalyzer);

        environmentAnalyzer = new BreakerAnalyzer(environmentAnalyzer);
        environmentAnalyzer = new FireballAnalyzer(environmentAnalyzer);
        environmentAnalyzer = new RateAnalyzer(environmentAnalyzer);
        environmentAnalyzer = new HealthAnalyzer(environmentAnalyzer);

        EnvironmentManager.I.Init(environmentAnalyzer);

		OnFinished();
	}
	
	public override void Update(float value = 0)
	{
	}
	
	public override string StepId { get { return "InitCameraStep"; } }
}
