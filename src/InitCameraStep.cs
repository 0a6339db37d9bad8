/*
 * Points the scene's camera follower at the fighter views: the view owned by the local profile
 * becomes the player target and any other view the opponent, and the step finishes in the same
 * call.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using UnityEngine;

public class InitCameraStep : GameStep 
{
	private readonly List<FighterView> _fighterViews;

	private readonly CameraFollow _cameraFollow;

	public InitCameraStep(IGameData gameData, List<FighterView> fighterViews) : base(gameData)
	{
		_fighterViews = fighterViews;

		// Looked up once at construction; a scene without a CameraFollow throws here rather than
		// in Start.
		_cameraFollow = UnityEngine.Object.FindObjectOfType<CameraFollow>();

		if (_cameraFollow == null)
		{
			throw new ArgumentNullException("_cameraFollow");
		}

		if (_fighterViews == null)
		{
			throw new ArgumentNullException("fighterViews");
		}
	}

	public override void Start(SendEvent sendEvent)
	{
		foreach (FighterView fighterView in _fighterViews)
		{
			// Later views overwrite earlier ones on either target.
			if (fighterView.Parameter.Id == Game.Profile.Data.Id)
			{
				_cameraFollow.player = fighterView.transform;
			}
			else
			{
				_cameraFollow.opponent = fighterView.transform;
			}
		}

		OnFinished();
	}

	public override void Update(float value = 0)
	{
	}

	public override string StepId { get { return "InitCameraStep"; } }
}
