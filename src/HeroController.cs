/*
 * On Start, fetches its spec by data.RefId, so data must be set before Start runs.
 */
using FennoDex.Application;
using com.model.thrift.battle;
using com.model.bean.game.spec;

public class HeroController : RoleController
{
	public DBattleHero data;

	void Start()
	{
		spec = FennoDexApplication.getSpecItem<IHero>(data.RefId);
	}
}
