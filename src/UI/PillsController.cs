/*
 * Pill controller for Pill with no behaviour beyond its base class.
 */
using UnityEngine;

namespace UI
{
	public class PillsController : PillsControllerBase<Pill> {
	}
}
