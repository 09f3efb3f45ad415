// Stage 0: no puzzle. The move buttons wait hidden, as the scene leaves them, until the 3.5 s
// intro frees them.
using UnityEngine;

static class St00
{
	[Scene("st00")]
	static void Build()
	{
		StageKit<ManagerSt00> k = new StageKit<ManagerSt00>();
	}
}
