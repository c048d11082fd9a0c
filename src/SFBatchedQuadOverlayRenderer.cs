/*
 * Draws many quad renderers as particles of one particle system, keeping list slot i tied to
 * particle i. Callers register renderers with AddRenderQuadToBatch and may pad with empty slots.
 * They then call FinishedAddingQuads, which sizes the particle array and sets maxParticles. Each
 * Update waits until the system has emitted that many particles and copies them out once. After
 * that, every frame it writes position, size and colour from each renderer and pushes the array
 * back. PrepareForNewBatchOfQuads empties the slots for refilling, and sub-set mode records runs
 * of active slots during one full pass so later frames touch only those runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;


public class SFBatchedQuadOverlayRenderer : MonoBehaviour
{
    public ParticleSystem superBatchParticleSystem;

    /// <summary>
    /// A slot's index is the handle returned to callers and the index into batchedParticles; slots
    /// are never removed, only emptied by setting their renderer to null.
    /// </summary>
    List<BatchedQuadRenderInfo> quadRendererInfosToBatch = new List<BatchedQuadRenderInfo>(150);
    /// <summary>
    /// Sized to the slot count by FinishedAddingQuads; while it is null, Update does nothing.
    /// </summary>
    ParticleSystem.Particle[]  batchedParticles;

    /// <summary>
    /// Set once the live particles have been read back with GetParticles; PrepareForNewBatchOfQuads
    /// clears it so the next batch reads them again.
    /// </summary>
    bool havePopulatedParticles = false;
    /// <summary>
    /// New slots can be appended only while isFinalized is false; hasBeenFinalizedOnce stays true
    /// after the first FinishedAddingQuads and makes adding try to reuse existing slots first.
    /// </summary>
    bool isFinalized            = false;
    public bool hasBeenFinalizedOnce { get; private set; }

    void Update()
    {
        UpdateParticleQuadBatching();
    }

    public int AddRenderQuadToBatch(Renderer quadRenderer, float scale = 1, float rotation = 0,float pulseFadeDuration = 0)
    {            
        // New entries start as Color.clear, so a quad renders transparent until
        // SetQuadIndexToColor gives it a colour.
        BatchedQuadRenderInfo infoToAdd = new BatchedQuadRenderInfo(quadRenderer, scale, rotation, pulseFadeDuration);
            
        // The list is scanned from index 0; a slot already holding this renderer is overwritten,
        // otherwise the first empty slot is, so the particle count need not grow. After
        // PrepareForNewBatchOfQuads every slot is empty, so re-added quads land in slots 0, 1, 2
        // in call order.
        if(hasBeenFinalizedOnce)
        {
            // We where able to find space for it in my replacing a corpse
            int firstEmptyIndex = -1;
            for(int i = 0; i < quadRendererInfosToBatch.Count; i++)
            {
                if (quadRendererInfosToBatch[i].quadRenderer == null)
                {
                    if(firstEmptyIndex < 0)
                        firstEmptyIndex = i;
                    continue;
                }

                if(quadRendererInfosToBatch[i].quadRenderer == quadRenderer) // events for the same quad renderer.
                {
                    quadRendererInfosToBatch[i] = infoToAdd;
                    return i;
                }
            }
            if(firstEmptyIndex >= 0)
            {
                quadRendererInfosToBatch[firstEmptyIndex] = infoToAdd;
                return firstEmptyIndex;
            }
        }

        // Reached only when no reusable slot was found; once finalized, the particle array has a
        // fixed size, so the quad cannot be given a slot.
        if((isFinalized))
        {
            // unable to attach, if we are finalized then we cant add it
            Debug.LogError("AddRenderQuadToBatch called after finalization when no room was available, current size: " + CurrentNumberOfBatchedQuads());
            return CurrentNumberOfBatchedQuads();
        }

        // Otherwise add it to the list
        quadRendererInfosToBatch.Add(infoToAdd);
        return quadRendererInfosToBatch.Count-1;
    }


    public int CurrentNumberOfBatchedQuads()
    {
        return quadRendererInfosToBatch != null ? quadRendererInfosToBatch.Count : 0;
    }

    /// <summary>
    /// Before the first finalization each call appends an empty slot that reserves a particle. For
    /// example, 100 quads plus 20 extras give 120 particles, and the next quad added after
    /// finalization takes slot 100. Once finalized, a null add just matches the first empty slot,
    /// so no capacity is added.
    /// </summary>
    public void AddExtraDynamicallyAvailableQuads(int numberOfExtraQuads)
    {
        for(int i = 0; i < numberOfExtraQuads; i++)
        {
            AddRenderQuadToBatch(null);
        }    
    }

    public void FinishedAddingQuads()
    {   
        // Reallocates only when the slot count changed, so refilling the same number of slots
        // keeps the array.
        if(batchedParticles == null || (batchedParticles != null && batchedParticles.Length != quadRendererInfosToBatch.Count))
        {
            batchedParticles = new ParticleSystem.Particle[quadRendererInfosToBatch.Count];    
        }
            
        // Caps emission at one particle per slot; Update waits for particleCount to reach this.
        superBatchParticleSystem.maxParticles = batchedParticles.Length;
        isFinalized = true;
        hasBeenFinalizedOnce = true;
    }

    public void SetQuadIndexToColor(int quadIndex, Color c)
    {
        if(quadRendererInfosToBatch != null && quadIndex < quadRendererInfosToBatch.Count)
        {
            // The list indexer returns a copy of the struct, so the copy is changed and written
            // back.
            var infoToChange  = quadRendererInfosToBatch[quadIndex];
            infoToChange.color = c;
            quadRendererInfosToBatch[quadIndex]  = infoToChange;    
        }
        else if(quadRendererInfosToBatch != null)
        {
            Debug.LogWarning("quadIndex is less than current infos count: " + quadRendererInfosToBatch.Count + " for quadIndex: " + quadIndex);
        }
        else
        {
            Debug.LogWarning("this.quadRendererInfosToBatch is null!");
        }

        // Until finalization and read-back, the colour lives only in the slot; the next full
        // update copies it into the particle.
        if (!isFinalized)  
            return;
        if(!havePopulatedParticles)
            return;

        if(batchedParticles !=  null && quadIndex < batchedParticles.Length)
        {
            // Writing the particle directly also reaches slots outside the active sub-set ranges,
            // which the per-frame update does not revisit.
            batchedParticles[quadIndex].startColor = c;
        }
        else 
        {
            Debug.LogWarning("SetQuadIndexToColor called when this.batchedParticles is null or quadIndex: " + quadIndex + " is less than batch length: " + batchedParticles.Length);
        }
    }

    public void SetMaterialTexture(Texture tex)
    {
        // Renderer.material gives this renderer its own material instance, so other renderers
        // sharing the asset are not changed.
        superBatchParticleSystem.GetComponent<Renderer>().material.mainTexture = tex;
        SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial(1, superBatchParticleSystem.GetComponent<Renderer>().material);
    }

    public void SetRenderingToLayer(SBUnityLayers unityLayer)
    {
        // The enum value is used directly as the layer number, so it has to be a valid Unity layer
        // from 0 to 31.
        superBatchParticleSystem.gameObject.layer = (int)unityLayer;
    }

    public void PrepareForNewBatchOfQuads(bool stashAndRestoreCurrentQuads = false)
    {
        // Stashing has to happen before the loop below clears the renderer references it reads.
        if(stashAndRestoreCurrentQuads)
        {
            StashAllCurrentlyActiveRenderQuads();    
        }
            
        for(int i = 0; i < quadRendererInfosToBatch.Count; i++)
        {
            var changeInfo = quadRendererInfosToBatch[i];
            changeInfo.quadRenderer = null;
            quadRendererInfosToBatch[i] = changeInfo;
        }

        // With maxParticles at 0, Update stops before read-back until FinishedAddingQuads is
        // called for the new batch.
        havePopulatedParticles  = false;
        isFinalized             = false;
        superBatchParticleSystem.maxParticles = 0;

        // Runs after the reset; if a finalization has already happened, the stashed quads refill
        // slots from 0 in order.
        if(stashAndRestoreCurrentQuads)
        {
            RestoredStashedRenderQuads();    
        }
    }

    List<BatchedQuadRenderInfo> stashedQuadRendererInfosToBatch;

    public void StashAllCurrentlyActiveRenderQuads()
    {
        if(quadRendererInfosToBatch != null && quadRendererInfosToBatch.Count > 0)
        {
            stashedQuadRendererInfosToBatch = new List<BatchedQuadRenderInfo>(75);
            for(int i = 0; i < quadRendererInfosToBatch.Count; i++)
            {
                // Empty slots and quads whose GameObject is inactive are dropped, so only visible
                // quads are restored.
                if(quadRendererInfosToBatch[i].quadRenderer !=  null)
                {
                    if(quadRendererInfosToBatch[i].quadRenderer.gameObject.activeInHierarchy)
                        stashedQuadRendererInfosToBatch.Add(quadRendererInfosToBatch[i]);
                }
            }
        }
    }

    public void RestoredStashedRenderQuads()
    {
        if(stashedQuadRendererInfosToBatch != null)
        {
            for(int i = 0; i < stashedQuadRendererInfosToBatch.Count; i++)
            {
                // Each quad gets a fresh index, and its stored colour is applied to that new index
                // rather than the old one.
                int quadIndex = AddRenderQuadToBatch(stashedQuadRendererInfosToBatch[i].quadRenderer, stashedQuadRendererInfosToBatch[i].scale, stashedQuadRendererInfosToBatch[i].rotation, stashedQuadRendererInfosToBatch[i].pulseFadeDuration);
                SetQuadIndexToColor(quadIndex, stashedQuadRendererInfosToBatch[i].color);
            }
        }
    }

    /// <summary>
    /// subSetIndexRanges holds flat pairs of start and exclusive end; the counter and the start
    /// field below track the run of active slots being built.
    /// </summary>
    bool enableSubSetQuadRendering = false;
    bool shouldInitializeSubSetIndexes = false;
    List<int> subSetIndexRanges = new List<int>(10);
    int consecutiveActiveBatches;

    void UpdateParticleQuadBatching()
    {
        if(batchedParticles == null)
            return;
            
        // Not yet populated quads, first time through
        if(!havePopulatedParticles)
        {
            // Wait until we have enough particles in the world    
            if(superBatchParticleSystem.maxParticles == 0 || superBatchParticleSystem.maxParticles != superBatchParticleSystem.particleCount)
            {
                return;
            }

            superBatchParticleSystem.GetParticles(batchedParticles);

            //Populate Static properties
            for (var i = 0; i < quadRendererInfosToBatch.Count; i++)
            {
                batchedParticles[i].rotation = quadRendererInfosToBatch[i].rotation;
            }

            havePopulatedParticles = true;
        }

        // Loop through all the sub-set indexes
        if(enableSubSetQuadRendering)
        {
            // Ranges are stored as pairs, so i steps through them two values at a time. Slots
            // outside every range keep their last particle state until the sub-sets are set up
            // again.
            for(int i = 0; i < subSetIndexRanges.Count / 2; i++)
            {
                UpdateQuadsWithinRange(subSetIndexRanges[i * 2], subSetIndexRanges[i * 2 + 1],false);
            }
        }
        else
        {
            // While set-up is pending, this full pass also reports each slot's active state so the
            // ranges can be built.
            UpdateQuadsWithinRange(0,quadRendererInfosToBatch.Count, shouldInitializeSubSetIndexes);
            if(shouldInitializeSubSetIndexes)
                FinalizeSubSetRenderingSetup();
        }

        // Update all the Particles
        superBatchParticleSystem.SetParticles(batchedParticles, batchedParticles.Length);
    }

    /// <summary>
    /// An active slot copies its world position, lossyScale.y as size, and its stored colour. An
    /// empty or inactive slot keeps its particle but is made clear and 0.001 in size, so slot and
    /// particle indexes stay aligned.
    /// </summary>
    void UpdateQuadsWithinRange(int start, int endExclusvie, bool sendDidRenderEvents)
    {
        for(var i = start; i <endExclusvie; i++)
        {                    
            if(quadRendererInfosToBatch[i].quadRenderer != null && quadRendererInfosToBatch[i].quadRenderer.gameObject.activeInHierarchy)
            {
                batchedParticles[i].position = quadRendererInfosToBatch[i].quadRenderer.transform.position;
                batchedParticles[i].startSize = quadRendererInfosToBatch[i].quadRenderer.transform.lossyScale.y;
                batchedParticles[i].startColor = quadRendererInfosToBatch[i].color;
                if(sendDidRenderEvents)
                    RenderedQuadIndexAsActive(i, true);

            }
            else
            {
                batchedParticles[i].startColor = Color.clear;
                batchedParticles[i].startSize = 0.001f;
                if(sendDidRenderEvents)
                    RenderedQuadIndexAsActive(i, false);
            }
        }
    }

    /// <summary>
    /// -1 means no run is open.
    /// </summary>
    int consecutiveActiveBatchStart = -1; 

    /// <summary>
    /// Clears old ranges and returns to full updates; with true, the next full pass records new
    /// ranges and then switches to sub-set updates.
    /// </summary>
    public void SetSubSetIndexesOptimizationEnabled(bool enableSubSets)
    {            
        subSetIndexRanges.Clear();
        consecutiveActiveBatchStart = -1;
        consecutiveActiveBatches = 0;
        enableSubSetQuadRendering = false;
        shouldInitializeSubSetIndexes = enableSubSets;
    }

    /// <summary>
    /// Must be called in slot order. Example: with 6 slots, active 0 to 2, inactive 3 and active 4
    /// to 5, the result is the pair (0,3) and, after the closing call at index 6, the pair (4,6).
    /// </summary>
    void RenderedQuadIndexAsActive(int i, bool active)
    {
        if(active)
        {
            if(consecutiveActiveBatchStart < 0)
                consecutiveActiveBatchStart = i;

            consecutiveActiveBatches++;
        }
        else
        {
            if(consecutiveActiveBatches > 0)
            {
                subSetIndexRanges.Add(consecutiveActiveBatchStart);
                subSetIndexRanges.Add(consecutiveActiveBatchStart + consecutiveActiveBatches);
                consecutiveActiveBatchStart = -1;
                consecutiveActiveBatches = 0;
                            
            }
        }
    }

    void FinalizeSubSetRenderingSetup()
    {
        // complete any final actives batches 
        RenderedQuadIndexAsActive(quadRendererInfosToBatch.Count, false);
                    
        shouldInitializeSubSetIndexes   = false;

        // If no active slots were found, sub-set mode stays off and full updates continue.
        if(subSetIndexRanges.Count > 0)
        {
            enableSubSetQuadRendering       = true;
        }
        else 
        {
            Debug.LogWarning("Didn't find any active sub indexes for sub set setup!");
        }
    }



    // ################################### DEBUG ###################################
    [ContextMenu("Enable Sub Sets")]
    void EnableSubSets()
    {
        SetSubSetIndexesOptimizationEnabled(true);
    }

    [ContextMenu("Disable Sub Sets")]
    void DisableSubSets()
    {
        SetSubSetIndexesOptimizationEnabled(false);
    }

    void Log(string logString)
    {
    }

    private struct BatchedQuadRenderInfo
    {
        public Renderer quadRenderer;
        public float    scale;
        public float    rotation;
        public float    pulseFadeDuration;
        public Color    color;

        public BatchedQuadRenderInfo(Renderer quadRenderer, float scale, float rotation, float pulseFadeDuration)
        {
            this.quadRenderer = quadRenderer;
            this.scale = scale;
            this.rotation = rotation;
            this.pulseFadeDuration = pulseFadeDuration;
            this.color = Color.clear;
        }
    }
}
