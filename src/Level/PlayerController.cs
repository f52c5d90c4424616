/*
 * Moves a player body each physics step: horizontal input shifts the rigidbody directly, and a
 * jump impulse is applied only when downward rays find ground and a cooldown has passed. Start
 * takes the input names from the shared game logic, chosen by character. Respawn is called by
 * hazards, returns the body to its start position and counts a try.
 */
using UnityEngine;

namespace Level
{
	public class PlayerController : BaseController 
	{
		public float speed = 10;
		private Vector3 walkSpeed;
		
		public float jumpPowerGround = 300;
		public float jumpPowerSide = 100;
		private Vector3 jumpHeightGround;
		private Vector3 jumpHeightSide;
	
		/// <summary>
		/// Ray length beyond the collider's half height, so ground must lie within this margin
		/// below the bottom.
		/// </summary>
		private const float distGround = 0.06f;
		private const float distSide = 0.06f; 
		/// <summary>
		/// Inset of the outer rays from the collider's side edges.
		/// </summary>
		private const float distBorder = 0.07f;
		
		private string horizontalAxisName;
		private string jumpName;
		private float distX;
		private float distY;
	
		private float respawnTimer = 0;
		private float jumpTimer = 0;
		/// <summary>
		/// The timers grow every physics step; a respawn needs more than 0.05 s and a jump more
		/// than 0.1 s since the last one.
		/// </summary>
		private const float maxRespawnSpeed = 0.05f;
		private const float maxJumpSpeed = 0.1f;
		private Vector3 spawnPosition;
	
		protected override void Start()
		{
			base.Start();
		
			walkSpeed = new Vector3(speed, 0, 0);
			jumpHeightGround = new Vector3(0, jumpPowerGround, 0);
			jumpHeightSide = new Vector3(0, jumpPowerSide, 0);
		
			spawnPosition = this.transform.position;
			distX = this.collider.bounds.extents.x;
			distY = this.collider.bounds.extents.y;
		
			// Gum uses the player-one input names; every other character uses the player-two
			// names.
			if(player == Global.Player.Gum)
			{
				horizontalAxisName = ctx.GameLogic.horizontalP1Name;
				jumpName = ctx.GameLogic.jumpP1Name;
			}
			else
			{
				horizontalAxisName = ctx.GameLogic.horizontalP2Name;
				jumpName = ctx.GameLogic.jumpP2Name;
			}
		}
		
		private void FixedUpdate()
		{
			respawnTimer += Time.fixedDeltaTime;
			jumpTimer += Time.fixedDeltaTime;
			Move();
		}
	
		public void Respawn()
		{
			// A second call in the same step sees a timer of 0 and is ignored, so two hazards hit
			// at once count one try.
			if(respawnTimer > maxRespawnSpeed)
			{
				this.transform.position = spawnPosition;
				ctx.GameLogic.tries ++;
				respawnTimer = 0;
			}
		}
	
		private void Move()
		{
			// Walk
			this.rigidbody.MovePosition(this.rigidbody.position + walkSpeed * Time.deltaTime * Input.GetAxisRaw(horizontalAxisName));
		
			// Jump
			if(IsOnGround() && Input.GetButton(jumpName) && jumpTimer > maxJumpSpeed)
			{
				// Play effect
				playEffect();
			
				this.rigidbody.AddForce(jumpHeightGround, ForceMode.Impulse);
				jumpTimer = 0;
			}
		}
	
		private bool IsOnGround()
		{
			// Five rays go straight down from the centre, the half-extent points and points inset
			// from each edge; any hit counts as grounded, so standing on a ledge by one corner
			// still allows a jump.
			bool middle = Physics.Raycast(this.transform.position, -Vector3.up, distY + distGround);
			bool leftMiddle = Physics.Raycast(new Vector3(this.transform.position.x - distX / 2, this.transform.position.y, this.transform.position.z), -Vector3.up, distY + distGround);
			bool left = Physics.Raycast(new Vector3(this.transform.position.x - distX + distBorder, this.transform.position.y, this.transform.position.z), -Vector3.up, distY + distGround);
			bool rightMiddle = Physics.Raycast(new Vector3(this.transform.position.x + distX / 2, this.transform.position.y, this.transform.position.z), -Vector3.up, distY + distGround);
			bool right = Physics.Raycast(new Vector3(this.transform.position.x + distX - distBorder, this.transform.position.y, this.transform.position.z), -Vector3.up, distY + distGround);
			return left || right || middle || leftMiddle || rightMiddle;
		}
	}
}
