using UnityEngine;

public class Test : MonoBehaviour
{
		public UILabel label;
		// Use this for initialization
		void Start ()
		{
		// Fixed sample text, likely used to check multi-line label layout; \r\n splits the
		// numbered points.
		label.text = "在与孩子的矛盾中，孩子的哭闹最终战胜了你的原则，你最终不得不用购买玩具来终止孩子的哭闹。尽管你非常想坚持原则，但最终还是输给了孩子的哭闹。你犯了一些错误：\r\n1. 向孩子妥协，买了玩具。这会使孩子认为哭闹是非常有效的控制你的办法。这样的事情可以发生一次，但我们不可能永远满足孩子的任何要求！\r\n2. 你选择了回家后再对孩子进行教育。延迟教育的效果永远会打折扣，孩子很可能不清楚你在说什么事，你也有可能由于忙碌忘记跟孩子讨论这件事。发生冲突后，与孩子交流是需要一定技巧的，你还需要科学的指导和训练！";

		

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
