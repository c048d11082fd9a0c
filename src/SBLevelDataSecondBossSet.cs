/*
 * Builds the data for one boss level entirely in code and hands it back. One static method creates
 * a level-set model, sets its builder id and last-level index, adds one level model, and returns
 * the set. That level model holds four top-level clusters made of nested sub-clusters, movement
 * models and blocks. Nothing is read from outside or shared between calls, so no call order is
 * required. The first three clusters are tagged SecondBoss with MainBossBlocks, MainBossBlocks2
 * and MainBossBlocks3, and each holds one central BossOwned block; the fourth is tagged
 * WaitingBossBlocks and carries only nested rotating rings.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The class has no fields and no instance members. Its single static method is all it offers, and
/// nothing in it depends on an instance being created.
/// </summary>
public class SBLevelDataSecondBossSet
{
    /// <summary>
    /// The method takes no input and keeps no cache. Every call rebuilds the whole tree with new
    /// lists, so callers can change the returned model without affecting other calls. Cluster
    /// constructor arguments go in this order: position, rotation, child-cluster list,
    /// dynamic-model list, object list, boss type, sub-cluster type and structure type; the list
    /// types in each call confirm it. Cards 1 to 3 share one template: a top-level cluster at z 0.5
    /// whose children are two mirrored translating clusters, one empty FieldBossBlocks cluster and
    /// one or two rotating rings. In this data, the integer before the block type is nonzero only
    /// on BossOwned blocks: 2 on the small ones and 12 on the central ones.
    /// </summary>
    public static SBLevelSetModel LevelSetData()
    {
        // The SBLevelSetModel constructor must leave LevelModels as a usable list, because the Add
        // call below uses it without a null check. If it were null, the method would throw
        // NullReferenceException before returning anything.
        SBLevelSetModel _model = new SBLevelSetModel ();

		// Only two scalar properties are set on the set itself. The id string is assigned exactly
		// as written, and nothing in this method reads it back or checks it.
		_model.LevelBuilderIdString = "SecondBossV4";
		// The value 0 is written explicitly. Nothing here ties it to the number of entries in
		// LevelModels, which gains one entry below, so changing either one does not update the
		// other.
		_model.LevelBuilderLastLevel = 0;

		// The SBLevelModel scalars and the null second argument are passed exactly as given; the
		// cluster list follows. In each of cards 1 to 3, the two mirrored clusters are copies with
		// every block x negated and the translation end x negated (-0.0218182 versus 0.0218182,
		// same y 0.0111111). With AutoReverse and EaseInOutSine, they swing back and forth in
		// opposite x directions. Their inner moving block also mirrors its end x (-0.0077778
		// versus 0.0077778). The float after each block's scale on the inner blocks goes from 2.5
		// to 3.5 to 5.25 across the three cards (times 1.4, then times 1.5). On the eight-block
		// ring it goes 3, 4, 4, and the remaining blocks stay at 3.
		_model.LevelModels.Add (new SBLevelModel (9f,11f, 1, 0f,
			null,
			new List<SBGameplayObjectClusterModel>()
			{
				new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> () {
						new SBGameplayObjectClusterModel (new Vector3 (0.0000000f, 0.2088889f, 0f), new Quaternion (-0.1020703f, -0.0000002f, 0.9947772f, 0.0000013f), null, new List<SBGameplayObjectDynamicModel> () {
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.0218182f, 0.0111111f, 0f))

						}, new List<SBGameplayObjectModel> () {

							new SBBlockModel(new Vector3(0.163784f, 0.024112f, 0.014910f), new Quaternion(0.000058f, -0.001757f, 0.001386f, 0.999997f), new Vector3(0.631484f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.472889f, -0.009222f, -0.092273f), new Quaternion(0.000000f, 0.000000f, -0.088624f, 0.996065f), new Vector3(0.399990f, 0.399986f, 0.400002f), 3f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
	new SBBlockModel(new Vector3(0.176556f, -0.057667f, 0.025455f), new Quaternion(-0.000000f, -0.000000f, -0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.243445f, 0.022445f, 0.014909f), new Quaternion(0.000012f, -0.001757f, -0.024906f, 0.999688f), new Vector3(0.631484f, 0.516414f, 0.833269f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.322223f, 0.015000f, 0.014909f), new Quaternion(0.000031f, 0.001757f, 0.049223f, -0.998786f), new Vector3(0.631484f, 0.516414f, 0.833269f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.399445f, 0.004000f, 0.014909f), new Quaternion(-0.000000f, 0.000000f, -0.070774f, 0.997492f), new Vector3(0.631484f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.475889f, -0.008444f, -0.008818f), new Quaternion(0.000087f, 0.001755f, 0.080977f, -0.996714f), new Vector3(0.631484f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.057778f, -0.022111f, 0.025273f), new Quaternion(0.000694f, 0.046713f, 0.014843f, -0.998798f), new Vector3(0.799993f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.0077778f, -0.0012222f, 0f))
							}),
	new SBBlockModel(new Vector3(0.136556f, 0.103222f, 0.025455f), new Quaternion(-0.000000f, -0.000000f, -0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
	}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

					new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.SecondBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),

					// first
					new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.0000959f, 0f, 1f),
						null,
						new List<SBGameplayObjectDynamicModel>(){
							new SBGameplayObjectRotationModel(10.4f, 0f, 0f, false, SBLoopType.Repeat,
								SBEaseType.Linear, 16, SBEaseType.EaseInOutExpo, 0f, new Vector3(0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f),
						},

						new List<SBGameplayObjectModel>(){
							new SBBlockModel(new Vector3(-0.000000f, 0.000000f, 0.151818f), new Quaternion(0.000000f, -0.707107f, 0.000000f, 0.707107f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.131208f, 0.000000f, 0.107352f), new Quaternion(0.000000f, -0.923880f, 0.000000f, 0.382684f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.185556f, 0.000000f, -0.000000f), new Quaternion(0.000000f, -1.000000f, 0.000000f, -0.000000f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.131208f, 0.000000f, -0.107352f), new Quaternion(0.000000f, -0.923879f, 0.000000f, -0.382684f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.000000f, 0.000000f, -0.151818f), new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.131208f, 0.000000f, -0.107352f), new Quaternion(0.000000f, -0.382683f, 0.000000f, -0.923880f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.185556f, 0.000000f, 0.000000f), new Quaternion(0.000000f, 0.000000f, 0.000000f, -1.000000f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.131208f, 0.000000f, 0.107352f), new Quaternion(0.000000f, 0.382683f, 0.000000f, -0.923880f), Vector3.one, 3f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

					// block cruv
					new SBGameplayObjectClusterModel(new Vector3 (0.000000f, 0.2088889f, 0.000000f), new Quaternion(0.1020703f, -0.0000002f, 0.9947772f, -0.0000012f),
						null,
						new List<SBGameplayObjectDynamicModel>() {
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.0218182f, 0.0111111f, 0f))
						},
						new List<SBGameplayObjectModel>() {
									new SBBlockModel(new Vector3(-0.163780f, 0.024112f, 0.014910f), new Quaternion(-0.000058f, -0.001756f, 0.001386f, -0.999997f), new Vector3(0.631483f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.472889f, -0.009222f, -0.092273f), new Quaternion(0.000000f, 0.000000f, 0.088624f, 0.996065f), new Vector3(0.399990f, 0.399986f, 0.400002f), 3f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
									new SBBlockModel(new Vector3(-0.176556f, -0.057667f, 0.025454f), new Quaternion(-0.000000f, 0.000000f, 0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.243445f, 0.022445f, 0.014909f), new Quaternion(0.000012f, 0.001757f, 0.024906f, 0.999688f), new Vector3(0.631484f, 0.516414f, 0.833269f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.322223f, 0.015000f, 0.014909f), new Quaternion(-0.000031f, 0.001757f, 0.049223f, 0.998786f), new Vector3(0.631483f, 0.516414f, 0.833269f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.399445f, 0.004000f, 0.014909f), new Quaternion(-0.000000f, 0.000000f, 0.070774f, 0.997492f), new Vector3(0.631484f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.475889f, -0.008444f, -0.008818f), new Quaternion(-0.000087f, 0.001755f, 0.080977f, 0.996714f), new Vector3(0.631483f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.057778f, -0.022111f, 0.025273f), new Quaternion(-0.000694f, 0.046713f, 0.014843f, 0.998798f), new Vector3(0.799993f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
					new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.0077778f, -0.0012222f, 0f))
						}),
									new SBBlockModel(new Vector3(-0.136556f, 0.103222f, 0.025454f), new Quaternion(-0.000000f, 0.000000f, 0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),
			},


			null, new List<SBGameplayObjectModel>() {
					new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.SecondBoss, SBBossSubClusterType.MainBossBlocks, SBLevelBuilderClusterStructureType.None),
			
			// card 2
			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> () {
						new SBGameplayObjectClusterModel (new Vector3 (0.0000000f, 0.2088889f, 0f), new Quaternion (-0.1020703f, -0.0000002f, 0.9947772f, 0.0000013f), null, new List<SBGameplayObjectDynamicModel> () {
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.0218182f, 0.0111111f, 0f))

						}, new List<SBGameplayObjectModel> () {

							new SBBlockModel(new Vector3(0.163784f, 0.024112f, 0.014910f), new Quaternion(0.000058f, -0.001757f, 0.001386f, 0.999997f), new Vector3(0.631483f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.472889f, -0.009222f, -0.092273f), new Quaternion(0.000000f, 0.000000f, -0.088624f, 0.996065f), new Vector3(0.399990f, 0.399986f, 0.400002f), 3f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
	new SBBlockModel(new Vector3(0.176556f, -0.057667f, 0.025455f), new Quaternion(-0.000000f, -0.000000f, -0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.243445f, 0.022445f, 0.014909f), new Quaternion(0.000012f, -0.001757f, -0.024906f, 0.999688f), new Vector3(0.631484f, 0.516414f, 0.833270f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.322223f, 0.015000f, 0.014909f), new Quaternion(0.000031f, 0.001757f, 0.049223f, -0.998786f), new Vector3(0.631484f, 0.516414f, 0.833270f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.399445f, 0.004000f, 0.014909f), new Quaternion(-0.000000f, 0.000000f, -0.070774f, 0.997492f), new Vector3(0.631484f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.475889f, -0.008444f, -0.008818f), new Quaternion(0.000087f, 0.001755f, 0.080977f, -0.996714f), new Vector3(0.631484f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.057778f, -0.022111f, 0.025273f), new Quaternion(0.000694f, 0.046713f, 0.014843f, -0.998798f), new Vector3(0.799993f, 0.799994f, 0.800003f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.0077778f, -0.0012222f, 0f))
							}),
	new SBBlockModel(new Vector3(0.136556f, 0.103222f, 0.025455f), new Quaternion(-0.000000f, -0.000000f, -0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
	}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

					new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.SecondBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),

					// first
					new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.0000959f, 0f, 1f),
						null,
						new List<SBGameplayObjectDynamicModel>(){
							new SBGameplayObjectRotationModel(10.4f, 0f, 0f, false, SBLoopType.Repeat,
								SBEaseType.Linear, 16, SBEaseType.EaseInOutExpo, 0f, new Vector3(0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f),
						},

						new List<SBGameplayObjectModel>(){
							new SBBlockModel(new Vector3(-0.000000f, 0.000000f, 0.151818f), new Quaternion(0.000000f, -0.707107f, 0.000000f, 0.707107f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.131208f, 0.000000f, 0.107352f), new Quaternion(0.000000f, -0.923880f, 0.000000f, 0.382684f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.185556f, 0.000000f, -0.000000f), new Quaternion(0.000000f, -1.000000f, 0.000000f, -0.000000f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(-0.131208f, 0.000000f, -0.107352f), new Quaternion(0.000000f, -0.923879f, 0.000000f, -0.382684f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.000000f, 0.000000f, -0.151818f), new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.131208f, 0.000000f, -0.107352f), new Quaternion(0.000000f, -0.382683f, 0.000000f, -0.923880f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.185556f, 0.000000f, 0.000000f), new Quaternion(0.000000f, 0.000000f, 0.000000f, -1.000000f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
							new SBBlockModel(new Vector3(0.131208f, 0.000000f, 0.107352f), new Quaternion(0.000000f, 0.382683f, 0.000000f, -0.923880f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

					// block cruv
					new SBGameplayObjectClusterModel(new Vector3 (0.000000f, 0.2088889f, 0.000000f), new Quaternion(0.1020703f, -0.0000002f, 0.9947772f, -0.0000012f),
						null,
						new List<SBGameplayObjectDynamicModel>() {
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.0218182f, 0.0111111f, 0f))
						},
						new List<SBGameplayObjectModel>() {
									new SBBlockModel(new Vector3(-0.163780f, 0.024112f, 0.014910f), new Quaternion(-0.000058f, -0.001756f, 0.001386f, -0.999997f), new Vector3(0.631483f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.472889f, -0.009222f, -0.092273f), new Quaternion(0.000000f, 0.000000f, 0.088624f, 0.996065f), new Vector3(0.399990f, 0.399986f, 0.400002f), 3f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
									new SBBlockModel(new Vector3(-0.176556f, -0.057667f, 0.025455f), new Quaternion(-0.000000f, 0.000000f, 0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.243445f, 0.022445f, 0.014909f), new Quaternion(0.000012f, 0.001757f, 0.024906f, 0.999688f), new Vector3(0.631483f, 0.516414f, 0.833270f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.322223f, 0.015000f, 0.014909f), new Quaternion(-0.000031f, 0.001757f, 0.049223f, 0.998786f), new Vector3(0.631483f, 0.516414f, 0.833270f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.399445f, 0.004000f, 0.014909f), new Quaternion(-0.000000f, 0.000000f, 0.070774f, 0.997492f), new Vector3(0.631483f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.475889f, -0.008444f, -0.008818f), new Quaternion(-0.000087f, 0.001755f, 0.080977f, 0.996714f), new Vector3(0.631483f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.057778f, -0.022111f, 0.025273f), new Quaternion(-0.000694f, 0.046713f, 0.014843f, 0.998798f), new Vector3(0.799993f, 0.799994f, 0.800003f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
					new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.0077778f, -0.0012222f, 0f))
						}),
									new SBBlockModel(new Vector3(-0.136556f, 0.103222f, 0.025454f), new Quaternion(-0.000000f, 0.000000f, 0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 3.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),


					new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0.0000000f, -0.0000479f, 0f, 1f),
					null, new List<SBGameplayObjectDynamicModel>() {
					new SBGameplayObjectRotationModel(20.8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 32, SBEaseType.EaseInOutExpo, 0f, new Vector3(0f, -1f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
					}, new List<SBGameplayObjectModel>() {

						new SBBlockModel(new Vector3(-0.155556f, 0.000000f, 0.220443f), new Quaternion(0.000000f, -0.866025f, 0.000000f, 0.500000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
							SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.311111f, 0.000000f, -0.000000f), new Quaternion(0.000000f, -1.000000f, 0.000000f, -0.000000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
							SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.155556f, 0.000000f, -0.220443f), new Quaternion(0.000000f, -0.866025f, 0.000000f, -0.500000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.155556f, 0.000000f, -0.220443f), new Quaternion(0.000000f, -0.500000f, 0.000000f, -0.866025f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.311111f, 0.000000f, 0.000000f), new Quaternion(0.000000f, -0.000000f, 0.000000f, -1.000000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.155556f, 0.000000f, 0.220443f), new Quaternion(0.000000f, 0.500000f, 0.000000f, -0.866025f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null)

						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			},
			
			
			null, new List<SBGameplayObjectModel>() {
					new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.SecondBoss, SBBossSubClusterType.MainBossBlocks2, SBLevelBuilderClusterStructureType.None),
			
			// card 3
			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0.5f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> () {
				new SBGameplayObjectClusterModel (new Vector3 (0.0000000f, 0.2088889f, 0f), new Quaternion (-0.1020703f, -0.0000002f, 0.9947772f, 0.0000013f), null, new List<SBGameplayObjectDynamicModel> () {
					new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.0218182f, 0.0111111f, 0f))

					}, new List<SBGameplayObjectModel> () {

						new SBBlockModel(new Vector3(0.163784f, 0.024112f, 0.014910f), new Quaternion(0.000058f, -0.001757f, 0.001386f, 0.999997f), new Vector3(0.631484f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.472889f, -0.009222f, -0.092273f), new Quaternion(0.000000f, 0.000000f, -0.088624f, 0.996065f), new Vector3(0.399990f, 0.399986f, 0.400002f), 3f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
						new SBBlockModel(new Vector3(0.176556f, -0.057667f, 0.025455f), new Quaternion(-0.000000f, -0.000000f, -0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.243445f, 0.022445f, 0.014909f), new Quaternion(0.000012f, -0.001757f, -0.024906f, 0.999688f), new Vector3(0.631484f, 0.516414f, 0.833270f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.322223f, 0.015000f, 0.014909f), new Quaternion(0.000031f, 0.001757f, 0.049223f, -0.998786f), new Vector3(0.631484f, 0.516414f, 0.833270f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.399445f, 0.004000f, 0.014909f), new Quaternion(-0.000000f, 0.000000f, -0.070774f, 0.997492f), new Vector3(0.631484f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.475889f, -0.008444f, -0.008818f), new Quaternion(0.000087f, 0.001755f, 0.080977f, -0.996714f), new Vector3(0.631484f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.057778f, -0.022111f, 0.025273f), new Quaternion(0.000694f, 0.046713f, 0.014843f, -0.998798f), new Vector3(0.799993f, 0.799994f, 0.800003f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (-0.0077778f, -0.0012222f, 0f))
							}),
						new SBBlockModel(new Vector3(0.136556f, 0.103222f, 0.025455f), new Quaternion(-0.000000f, -0.000000f, -0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

				new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), null, null, null, SBEnemyBossType.SecondBoss, SBBossSubClusterType.FieldBossBlocks, SBLevelBuilderClusterStructureType.None),

				// first
				new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.0000959f, 0f, 1f),
					null,
					new List<SBGameplayObjectDynamicModel>(){
						new SBGameplayObjectRotationModel(10.4f, 0f, 0f, false, SBLoopType.Repeat,
							SBEaseType.Linear, 16, SBEaseType.EaseInOutExpo, 0f, new Vector3(0f, 1f, 0f), new Vector3 (0f, 0f, 0f), 0f, 360f),
					},

					new List<SBGameplayObjectModel>(){
						new SBBlockModel(new Vector3(-0.000000f, 0.000000f, 0.151818f), new Quaternion(0.000000f, -0.707107f, 0.000000f, 0.707107f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.131208f, 0.000000f, 0.107352f), new Quaternion(0.000000f, -0.923880f, 0.000000f, 0.382684f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.185556f, 0.000000f, -0.000000f), new Quaternion(0.000000f, -1.000000f, 0.000000f, -0.000000f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.131208f, 0.000000f, -0.107352f), new Quaternion(0.000000f, -0.923879f, 0.000000f, -0.382684f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.000000f, 0.000000f, -0.151818f), new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.131208f, 0.000000f, -0.107352f), new Quaternion(0.000000f, -0.382683f, 0.000000f, -0.923880f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.185556f, 0.000000f, 0.000000f), new Quaternion(0.000000f, 0.000000f, 0.000000f, -1.000000f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.131208f, 0.000000f, 0.107352f), new Quaternion(0.000000f, 0.382683f, 0.000000f, -0.923880f), Vector3.one, 4f, SBBonusType.None, 0, SBBlockType.Normal, null)
					}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

				// block cruv
				new SBGameplayObjectClusterModel(new Vector3 (0.000000f, 0.2088889f, 0.000000f), new Quaternion(0.1020703f, -0.0000002f, 0.9947772f, -0.0000012f),
					null,
						new List<SBGameplayObjectDynamicModel>() {
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.0218182f, 0.0111111f, 0f))
						},
						new List<SBGameplayObjectModel>() {
									new SBBlockModel(new Vector3(-0.163780f, 0.024112f, 0.014910f), new Quaternion(-0.000058f, -0.001756f, 0.001386f, -0.999997f), new Vector3(0.631483f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.472889f, -0.009222f, -0.092273f), new Quaternion(0.000000f, 0.000000f, 0.088624f, 0.996065f), new Vector3(0.399990f, 0.399986f, 0.400002f), 3f, SBBonusType.None, 2, SBBlockType.BossOwned, null),
									new SBBlockModel(new Vector3(-0.176556f, -0.057667f, 0.025455f), new Quaternion(-0.000000f, 0.000000f, 0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.243445f, 0.022445f, 0.014909f), new Quaternion(0.000012f, 0.001757f, 0.024906f, 0.999688f), new Vector3(0.631483f, 0.516414f, 0.833270f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.322223f, 0.015000f, 0.014909f), new Quaternion(-0.000031f, 0.001757f, 0.049223f, 0.998786f), new Vector3(0.631483f, 0.516414f, 0.833270f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.399445f, 0.004000f, 0.014909f), new Quaternion(-0.000000f, 0.000000f, 0.070774f, 0.997492f), new Vector3(0.631483f, 0.516414f, 0.833270f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.475889f, -0.008444f, -0.008818f), new Quaternion(-0.000087f, 0.001755f, 0.080977f, 0.996714f), new Vector3(0.631483f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0, SBBlockType.Normal, null),
									new SBBlockModel(new Vector3(-0.057778f, -0.022111f, 0.025273f), new Quaternion(-0.000694f, 0.046713f, 0.014843f, 0.998798f), new Vector3(0.799993f, 0.799994f, 0.800003f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, new List<SBGameplayObjectDynamicModel>(){
							new SBGameplayObjectTranslationModel(0.65f, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine, 0, SBEaseType.Linear, 0f, new Vector3 (0f, 0f, 0f), new Vector3 (0.0077778f, -0.0012222f, 0f))
						}),
									new SBBlockModel(new Vector3(-0.136556f, 0.103222f, 0.025454f), new Quaternion(-0.000000f, 0.000000f, 0.011666f, 0.999932f), new Vector3(0.799993f, 0.799994f, 0.800003f), 5.25f, SBBonusType.None, 0, SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None),

				new SBGameplayObjectClusterModel(new Vector3 (0f, 0f, 0f), new Quaternion (0f, -0.0000479f, 0f, 1f),
					null, new List<SBGameplayObjectDynamicModel>() {
					new SBGameplayObjectRotationModel(20.8f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 32, SBEaseType.EaseInOutExpo, 0f, new Vector3(0f, -1f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
					}, new List<SBGameplayObjectModel>() {

						new SBBlockModel(new Vector3(-0.000000f, 0.000000f, 0.254546f),
							new Quaternion(0.000000f, -0.707107f, 0.000000f, 0.707107f), new Vector3(1.000000f, 1.000000f, 1.000000f), 1.5f, SBBonusType.None, 0,
							SBBlockType.Unbreakable, null),

						new SBBlockModel(new Vector3(-0.155556f, 0.000000f, 0.220443f), new Quaternion(0.000000f, -0.866025f, 0.000000f, 0.500000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
							SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.269430f, 0.000000f, 0.127273f), new Quaternion(0.000000f, -0.965926f, 0.000000f, 0.258819f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
							SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.311111f, 0.000000f, -0.000000f), new Quaternion(0.000000f, -1.000000f, 0.000000f, -0.000000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 1.5f, SBBonusType.None, 0,
							SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(-0.269430f, 0.000000f, -0.127273f), new Quaternion(0.000000f, -0.965926f, 0.000000f, -0.258819f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(-0.155556f, 0.000000f, -0.220443f), new Quaternion(0.000000f, -0.866025f, 0.000000f, -0.500000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),

						new SBBlockModel(new Vector3(0.000000f, 0.000000f, -0.254546f),
							new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), new Vector3(1.000000f, 1.000000f, 1.000000f), 1.5f, SBBonusType.None, 0,
							SBBlockType.Unbreakable, null),

						new SBBlockModel(new Vector3(0.155556f, 0.000000f, -0.220443f), new Quaternion(0.000000f, -0.500000f, 0.000000f, -0.866025f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.269430f, 0.000000f, -0.127273f), new Quaternion(0.000000f, -0.258819f, 0.000000f, -0.965926f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.311111f, 0.000000f, 0.000000f), new Quaternion(0.000000f, -0.000000f, 0.000000f, -1.000000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 1.5f, SBBonusType.None, 0,
						SBBlockType.Unbreakable, null),
						new SBBlockModel(new Vector3(0.269430f, 0.000000f, 0.127273f), new Quaternion(0.000000f, 0.258819f, 0.000000f, -0.965926f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.155556f, 0.000000f, 0.220443f), new Quaternion(0.000000f, 0.500000f, 0.000000f, -0.866025f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3.1f, SBBonusType.None, 0,
						SBBlockType.Normal, null),

						new SBBlockModel(new Vector3(0.000000f, 0.000000f, -0.363636f),
							new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), new Vector3(1.000000f, 1.000000f, 1.000000f), 2.5f, SBBonusType.None, 0,
							SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.000000f, 0.000000f, 0.363636f),
							new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), new Vector3(1.000000f, 1.000000f, 1.000000f), 2.5f, SBBonusType.None, 0,
							SBBlockType.Normal, null),

						new SBBlockModel(new Vector3(-0.444444f, 0.000000f, 0.000000f),
							new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), new Vector3(1.000000f, 1.000000f, 1.000000f), 2.5f, SBBonusType.None, 0,
							SBBlockType.Normal, null),
						new SBBlockModel(new Vector3(0.444444f, 0.000000f, 0.000000f),
							new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), new Vector3(1.000000f, 1.000000f, 1.000000f), 2.5f, SBBonusType.None, 0,
							SBBlockType.Normal, null)
						}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
			},


			null, new List<SBGameplayObjectModel>() {
					new SBBlockModel(new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 1f), new Vector3(1.25f, 1.25f, 1.25f), 10f, SBBonusType.None, 12, SBBlockType.BossOwned, null)
			}, SBEnemyBossType.SecondBoss, SBBossSubClusterType.MainBossBlocks3, SBLevelBuilderClusterStructureType.None),
			
			// card 4
			new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0f, 0f, 1f), new List<SBGameplayObjectClusterModel> () {
					new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, -0.030909f), new Quaternion (0f, 0.0001917f, 0f, 1f), new List<SBGameplayObjectClusterModel> () {
							
							new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.3775432f, 0f, 0.9259920f), new List<SBGameplayObjectClusterModel> () {
								
								new SBGameplayObjectClusterModel (new Vector3 (0f, 0f, 0f), new Quaternion (0f, 0.0030680f, 0f, 0.9999953f), null, new List<SBGameplayObjectDynamicModel>() {
										new SBGameplayObjectRotationModel(25f, 0.04f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 8, SBEaseType.EaseInOutExpo, 0.4f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
									}, new List<SBGameplayObjectModel>() {
	new SBBlockModel(new Vector3(-0.000000f, 0.000000f, 0.154546f), new Quaternion(0.000000f, -0.707107f, 0.000000f, 0.707107f), new Vector3(0.799994f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(-0.163583f, 0.000000f, 0.077273f), new Quaternion(0.000000f, -0.965926f, 0.000000f, 0.258819f), new Vector3(0.799994f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(-0.163583f, 0.000000f, -0.077273f), new Quaternion(0.000000f, -0.965926f, 0.000000f, -0.258819f), new Vector3(0.799994f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.000000f, 0.000000f, -0.154546f), new Quaternion(0.000000f, -0.707107f, 0.000000f, -0.707107f), new Vector3(0.799994f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.163583f, 0.000000f, -0.077273f), new Quaternion(0.000000f, -0.258819f, 0.000000f, -0.965926f), new Vector3(0.799994f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null),
	new SBBlockModel(new Vector3(0.163583f, 0.000000f, 0.077273f), new Quaternion(0.000000f, 0.258819f, 0.000000f, -0.965926f), new Vector3(0.799994f, 0.799994f, 0.800003f), 2.5f, SBBonusType.None, 0, SBBlockType.Normal, null)
	}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
	},
	
	
	new List<SBGameplayObjectDynamicModel>(){
							new SBGameplayObjectRotationModel(25f, 0.085f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 8, SBEaseType.EaseInOutExpo, 0.3f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
							}, new List<SBGameplayObjectModel>(){
								
								new SBBlockModel(new Vector3(0.284444f, 0.000000f, 0.000000f), new Quaternion(0.000000f, 0.000000f, 0.000000f, 1.000000f), new Vector3(0.631485f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.142222f, 0.000000f, 0.201548f), new Quaternion(0.000000f, -0.866025f, 0.000000f, 0.500000f), new Vector3(0.631485f, 0.516414f, 0.833268f), 2.5f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.246336f, 0.000000f, 0.116364f), new Quaternion(0.000000f, -0.965926f, 0.000000f, 0.258819f), new Vector3(0.631484f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.284444f, 0.000000f, 0.000000f), new Quaternion(0.000000f, -1.000000f, 0.000000f, -0.000000f), new Vector3(0.631485f, 0.516414f, 1.356809f), 3f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.246336f, 0.000000f, -0.116364f), new Quaternion(0.000000f, -0.965926f, 0.000000f, -0.258819f), new Vector3(0.631485f, 0.516414f, 0.833269f), 2.5f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.142222f, 0.000000f, -0.201548f), new Quaternion(0.000000f, -0.866025f, 0.000000f, -0.500000f), new Vector3(0.631485f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.246336f, 0.000000f, 0.116364f), new Quaternion(0.000000f, 0.258819f, 0.000000f, -0.965926f), new Vector3(0.631485f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.142222f, 0.000000f, -0.201548f), new Quaternion(0.000000f, -0.500000f, 0.000000f, -0.866025f), new Vector3(0.631485f, 0.516414f, 0.833269f), 2.5f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(0.246336f, 0.000000f, -0.116364f), new Quaternion(0.000000f, -0.258819f, 0.000000f, -0.965926f), new Vector3(0.631484f, 0.516414f, 0.833269f), 2.5f, SBBonusType.None, 0,
									SBBlockType.Normal, null),
								new SBBlockModel(new Vector3(-0.000000f, 0.000000f, 0.232727f), new Quaternion(0.000000f, 0.000000f, 0.000000f, -1.000000f), new Vector3(0.399991f, 0.399986f, 0.400001f), 3f, SBBonusType.None, 2,
									SBBlockType.BossOwned, null),
								new SBBlockModel(new Vector3(0.000000f, 0.000000f, -0.232727f), new Quaternion(0.000000f, 0.000000f, 0.000000f, 1.000000f), new Vector3(0.399991f, 0.399986f, 0.400001f), 3f, SBBonusType.None, 2,
									SBBlockType.BossOwned, null),
								new SBBlockModel(new Vector3(0.142222f, 0.000000f, 0.201548f), new Quaternion(0.000000f, 0.500000f, 0.000000f, -0.866025f), new Vector3(0.631484f, 0.516414f, 0.833269f), 3f, SBBonusType.None, 0,
									SBBlockType.Normal, null)
							}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
	}, new List<SBGameplayObjectDynamicModel>(){
		new SBGameplayObjectRotationModel(25f, 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear, 8, SBEaseType.EaseInOutExpo, 0.3f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), 0f, 360f)
	}, new List<SBGameplayObjectModel>(){
		
		
		new SBBlockModel(new Vector3(0.000075f, 0.000000f, 0.320909f), new Quaternion(0.000000f, -0.707039f, 0.000000f, 0.707174f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null),
		new SBBlockModel(new Vector3(-0.277290f, 0.000000f, 0.226961f), new Quaternion(0.000000f, -0.923843f, 0.000000f, 0.382772f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null),
		new SBBlockModel(new Vector3(-0.392222f, 0.000000f, 0.000061f), new Quaternion(0.000000f, -1.000000f, 0.000000f, 0.000096f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null),
		new SBBlockModel(new Vector3(-0.277396f, 0.000000f, -0.226874f), new Quaternion(0.000000f, -0.923916f, 0.000000f, -0.382595f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null),
		new SBBlockModel(new Vector3(-0.000075f, 0.000000f, -0.320909f), new Quaternion(0.000000f, -0.707174f, 0.000000f, -0.707039f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null),
		new SBBlockModel(new Vector3(0.277290f, 0.000000f, -0.226961f), new Quaternion(0.000000f, -0.382772f, 0.000000f, -0.923843f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null),
		new SBBlockModel(new Vector3(0.392222f, 0.000000f, -0.000061f), new Quaternion(0.000000f, -0.000096f, 0.000000f, -1.000000f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null),
		new SBBlockModel(new Vector3(0.277396f, 0.000000f, 0.226874f), new Quaternion(0.000000f, 0.382595f, 0.000000f, -0.923916f), new Vector3(1.000000f, 1.000000f, 1.000000f), 3f, SBBonusType.None, 0,
			SBBlockType.Normal, null)
	}, SBEnemyBossType.None, SBBossSubClusterType.None, SBLevelBuilderClusterStructureType.None)
	}, null, null, SBEnemyBossType.SecondBoss, SBBossSubClusterType.WaitingBossBlocks, SBLevelBuilderClusterStructureType.None),
			}));

        // Returns the set with the one level added above. Every ring keeps its x radius 1.2222
        // times its z radius. Examples: 0.185556 against 0.151818 on the eight-block ring, and
        // 0.311111 against 0.254546 on the six-block ring that card 2 adds. That second ring
        // rotates about the negative y axis with 20.8 and 32, double the first ring's 10.4 and 16.
        // Card 3 fills the second ring to twelve blocks at 30-degree steps, with four Unbreakable,
        // and adds four outer blocks. Card 4 sits at z 0, nests rings of 6, 12 and 8 blocks with
        // their own rotations, and has no central block.
        return _model;
    }
}
