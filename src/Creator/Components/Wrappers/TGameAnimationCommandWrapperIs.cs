/*
 * Holds booleans for the properties of TGameAnimationCommandWrapper, in the same order and with
 * the same localized display names, so a property grid showing this object lists the same labels
 * as the wrapper. The class has no logic and no link to a command; what a flag means is decided by
 * the code that reads it. Every flag starts false as an auto-property with no initializer.
 */
namespace Creator.Components.Wrappers
{
	public class TGameAnimationCommandWrapperIs
	{
		[LocalizedDisplayName("Animation_Time")]
		public bool isTime { get; set; }

		[LocalizedDisplayName("Animation_ActionName")]
		public bool isActionName { get; set; }

		[LocalizedDisplayName("Animation_PlaySE")]
		public bool isPlaySE { get; set; }

		/// <summary>
		/// Colour and alpha have separate flags, matching the wrapper's split of one stored colour
		/// into an RGB property and an alpha property.
		/// </summary>
		[LocalizedDisplayName("Animation_StartColor")]
		public bool isStartColor { get; set; }

		[LocalizedDisplayName("Animation_StartAlpha")]
		public bool isStartAlpha { get; set; }

		[LocalizedDisplayName("Animation_EndColor")]
		public bool isEndColor { get; set; }

		[LocalizedDisplayName("Animation_EndAlpha")]
		public bool isEndAlpha { get; set; }

		/// <summary>
		/// One flag covers a whole PointF property, and so both its X and Y fields.
		/// </summary>
		[LocalizedDisplayName("Animation_MoveSpeed")]
		public bool isMoveSpeed { get; set; }

		[LocalizedDisplayName("Animation_Gravity")]
		public bool isGravity { get; set; }

		[LocalizedDisplayName("Animation_StartDirOffset")]
		public bool isStartDirOffset { get; set; }

		[LocalizedDisplayName("Animation_StartOffset")]
		public bool isStartOffset { get; set; }

		[LocalizedDisplayName("Animation_RandomOffset")]
		public bool isRandomOffset { get; set; }

		[LocalizedDisplayName("Animation_CollisionOffset")]
		public bool isCollisionOffset { get; set; }

		[LocalizedDisplayName("Animation_CollisionRadius")]
		public bool isCollisionRadius { get; set; }

		[LocalizedDisplayName("Animation_DeleteOnCollision")]
		public bool isDeleteOnCollision { get; set; }

		[LocalizedDisplayName("Animation_MaxCollisions")]
		public bool isMaxCollisions { get; set; }

		/// <summary>
		/// Shares its display-name key with the wrapper's collisionAnimationID, so both grids label
		/// it the same way.
		/// </summary>
		[LocalizedDisplayName("Animation_CollisionAnimationID")]
		public bool isCollisionAnimationID { get; set; }

		[LocalizedDisplayName("Animation_CollisionWall")]
		public bool isCollisionWall { get; set; }

		[LocalizedDisplayName("Animation_RotationToDir")]
		public bool isRotationToDir { get; set; }

		[LocalizedDisplayName("Animation_RotationByFront")]
		public bool isRotationByFront { get; set; }

		[LocalizedDisplayName("Animation_PlayCommonEventID")]
		public bool isPlayCommonEventID { get; set; }

		[LocalizedDisplayName("Animation_Lifetime")]
		public bool isLifetime { get; set; }

		[LocalizedDisplayName("Animation_StartScale")]
		public bool isStartScale { get; set; }

		[LocalizedDisplayName("Animation_EndScale")]
		public bool isEndScale { get; set; }

		[LocalizedDisplayName("Animation_IncludeSelf")]
		public bool isIncludeSelf { get; set; }

		[LocalizedDisplayName("Animation_IncludeSameTeam")]
		public bool isIncludeSameTeam { get; set; }

		[LocalizedDisplayName("Animation_IncludeEnemy")]
		public bool isIncludeEnemy { get; set; }

		[LocalizedDisplayName("Animation_FollowUnit")]
		public bool isFollowUnit { get; set; }

		[LocalizedDisplayName("Animation_SortingBack")]
		public bool isSortingBack { get; set; }

		/// <summary>
		/// The flash colour has a single flag, since the wrapper edits its alpha together with its
		/// colour.
		/// </summary>
		[LocalizedDisplayName("Animation_TargetFlashColor")]
		public bool isTargetFlashColor { get; set; }

		[LocalizedDisplayName("Animation_TargetFlashTime")]
		public bool isTargetFlashTime { get; set; }
	}
}
