/*
 * Debug panel that maps each QButton either to a unit spawn on Spawner.instance or to a godmode
 * toggle on PlayerController.instance. Handlers are attached in Awake and detached in OnDestroy,
 * so every button field must be assigned before Awake runs; a null field throws when its pressed
 * event is touched.
 */
using UnityEngine;
using TMPro;

public class DebugGUI : MonoBehaviour {

		public QButton spawnDeer;
		public QButton spawnStag;
		public QButton spawnBoar;
		public QButton spawnCerberus;
		public QButton spawnWolf;
		public QButton spawnDuck;
		public QButton spawnBear;
		public QButton spawnBeaver;
		public QButton spawnBloodger;
		public QButton spawnBoulder;
		public QButton spawnCentaur;
		public QButton spawnLagomorph;
		public QButton spawnUnicorn;
		public QButton spawnDeergantua;
		public QButton spawnManBearPig;
		public QButton toggleGodmode;

		/// <summary>
		/// Each subscription here has a matching removal in OnDestroy, so a new button needs a line
		/// in both places.
		/// </summary>
		private void Awake() {
				spawnDeer.pressed += SpawnDeer;
				spawnStag.pressed += SpawnStag;
				spawnBoar.pressed += SpawnBoar;
				spawnBear.pressed += SpawnBear;
				spawnWolf.pressed += SpawnWolf;
				spawnCerberus.pressed += SpawnCerberus;
				spawnDuck.pressed += SpawnDuck;
				spawnBloodger.pressed += SpawnBloodger;
				spawnBoulder.pressed += SpawnBoulder;
				spawnCentaur.pressed += SpawnCentaur;
				spawnLagomorph.pressed += SpawnLagomorph;
				spawnUnicorn.pressed += SpawnUnicorn;
				spawnDeergantua.pressed += SpawnDeergantua;
				spawnBeaver.pressed += SpawnBeaver;
				spawnManBearPig.pressed += SpawnManBearPig;
				toggleGodmode.pressed += ToggleGodMode;
		}

		// Use this for initialization
		private void Start() {
		}
	
		// Update is called once per frame
	private void Update() {
		}

		/// <summary>
		/// Detaching keeps the buttons from calling back into this component once it is destroyed.
		/// </summary>
		private void OnDestroy() {
				spawnDeer.pressed -= SpawnDeer;
				spawnStag.pressed -= SpawnStag;
				spawnBoar.pressed -= SpawnBoar;
				spawnBear.pressed -= SpawnBear;
				spawnWolf.pressed -= SpawnWolf;
				spawnCerberus.pressed -= SpawnCerberus;
				spawnDuck.pressed -= SpawnDuck;
				spawnBloodger.pressed -= SpawnBloodger;
				spawnBoulder.pressed -= SpawnBoulder;
				spawnCentaur.pressed -= SpawnCentaur;
				spawnLagomorph.pressed -= SpawnLagomorph;
				spawnUnicorn.pressed -= SpawnUnicorn;
				spawnDeergantua.pressed -= SpawnDeergantua;
				spawnBeaver.pressed -= SpawnBeaver;
				spawnManBearPig.pressed -= SpawnManBearPig;
				toggleGodmode.pressed -= ToggleGodMode;
		}

		/// <summary>
		/// The strings are passed verbatim as unit names to SpawnUnit, and their spellings and
		/// casing differ (some end in Final, Deergantua is capitalised), so keep them as they are
		/// unless the spawner's names change too.
		/// </summary>
		private void SpawnBloodger(QButton button) {
				Spawner.instance.SpawnUnit("bloodger");
		}
		private void SpawnBoulder(QButton button) {
				Spawner.instance.SpawnUnit("boulder");
		}
		private void SpawnCentaur(QButton button) {
				Spawner.instance.SpawnUnit("centaur");
		}
		private void SpawnLagomorph(QButton button) {
				Spawner.instance.SpawnUnit("lagomorph");
		}
		private void SpawnUnicorn(QButton button) {
				Spawner.instance.SpawnUnit("unicorn");
		}
		private void SpawnDeergantua(QButton button) {
				Spawner.instance.SpawnUnit("Deergantua");
		}
		private void SpawnManBearPig(QButton button) {
				Spawner.instance.SpawnUnit("manbearpig");
		}
	
		/// <summary>
		/// Flips the flag, then writes its new state into the TextMeshPro under the button: after
		/// enabling, the label reads GODMODE, a line break, then True, since bool.ToString gives
		/// True or False.
		/// </summary>
		public void ToggleGodMode(QButton button)
		{
				PlayerController.instance.GODMODE = !PlayerController.instance.GODMODE;
				button.transform.GetComponentInChildren<TextMeshPro>().text = "GODMODE\n" +  PlayerController.instance.GODMODE.ToString();
		}

		/// <summary>
		/// The button argument is ignored; it is there so the handler fits the pressed event.
		/// </summary>
		public void SpawnDeer(QButton button) {
				Spawner.instance.SpawnUnit("deerFinal");
		}

		public void SpawnBear(QButton button) {
				Spawner.instance.SpawnUnit("bearFinal1");
		}

		public void SpawnStag(QButton button) {
				Spawner.instance.SpawnUnit("stagFinal");
		}

		public void SpawnBeaver(QButton button) {
				Spawner.instance.SpawnUnit("beaverFinal");
		}


		public void SpawnBoar(QButton button) {
				Spawner.instance.SpawnUnit("boarFinal");

		}

		public void SpawnCerberus(QButton button) {	

				Spawner.instance.SpawnUnit("cerberusFinal");

		}

		public void SpawnWolf(QButton button)
		{		
				Spawner.instance.SpawnUnit("wolfFinal");

		}

		public void SpawnDuck(QButton button) {
				Spawner.instance.SpawnUnit("duckFinal");
		}

}
