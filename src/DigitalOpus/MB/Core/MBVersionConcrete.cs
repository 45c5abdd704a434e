/*
 * Enumerations for the mesh-combining code: render and output targets, texture packing algorithms,
 * lightmap UV2 handling and log verbosity. No member has an explicit value, so each number follows
 * declaration order.
 */
using UnityEngine;

namespace DigitalOpus.MB.Core{
	public enum MB_RenderType{meshRenderer,skinnedMeshRenderer}
	public enum MB_OutputOptions{bakeIntoPrefab,bakeMeshsInPlace,bakeTextureAtlasesOnly,bakeIntoSceneObject}
	public enum MB2_PackingAlgorithmEnum
	{
		UnitysPackTextures,
		MeshBakerTexturePacker
	}
	public enum MB2_OutputOptions
	{
		bakeIntoSceneObject,
		bakeMeshAssetsInPlace,
		bakeIntoPrefab
	}
	public enum MB2_LightmapOptions
	{
		preserve_current_lightmapping,
		ignore_UV2,
		copy_UV2_unchanged,
		generate_new_UV2_layout
	}
	public enum MB2_LogLevel
	{
		none,
		error,
		warn,
		info
	}

}
