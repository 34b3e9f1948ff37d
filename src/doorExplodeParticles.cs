/*
 * Drives an explosion cut scene: explode plays the cut-scene audio and shows the effect.
 * secondScene reveals the bank, fake wall and next animation, and hides the first cut scene and
 * the effect. When currentLevel is 0, Awake hides the bank and fake wall until secondScene shows
 * them.
 */
using UnityEngine;

public class doorExplodeParticles : MonoBehaviour
{
	public GameObject doorExplode;

	public GameObject secondSceneAnim;

	public GameObject bank;

	public GameObject cutSceneParent;

	public soundManagerGamePlay soundHandler;

	public GameObject fakeWall;

	private void Awake()
	{
		if (MyGameConstants.currentLevel == 0)
		{
			this.hideBank();
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void explode()
	{
		this.soundHandler.playCutScene1(true);
		this.doorExplode.SetActive(true);
	}

	public void secondScene()
	{
		this.bank.SetActive(true);
		this.fakeWall.SetActive(true);
		this.secondSceneAnim.SetActive(true);
		this.cutSceneParent.SetActive(false);
		this.doorExplode.SetActive(false);
	}

	public void hideBank()
	{
		this.fakeWall.SetActive(false);
		this.bank.SetActive(false);
	}
}
