/*
 * Names the supported social networks: FaceBook as zero, Twitter as one.
 */
using UnityEngine;

namespace GaldaLin.SocialNetworks
{
	public enum SocialNetwork
	{
		FaceBook,
		Twitter
	}
}
