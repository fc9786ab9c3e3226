namespace Syvolio
{
    /*
     * Task Type - 渠道类型
     * 
     * 每一个渠道有属于对用户要做的任务和阶段宝箱
     */
    public enum ETaskBoxType
    {
        /// <summary>
        /// Each box type is coded as a group base plus a level digit. For example, 10001 to 10004
        /// are the four levels of one group and 10101 to 10105 are the next group. Existing numbers
        /// must stay fixed, because any value outside the listed ones converts to this enum without
        /// error.
        /// </summary>
        kTASKBOXTYPE_2020NEWYEAR_LIGHTUP2020_LV1 = 10001, // 新春点亮2020-等级1
		kTASKBOXTYPE_2020NEWYEAR_LIGHTUP2020_LV2 = 10002, // 新春点亮2020-等级2
		kTASKBOXTYPE_2020NEWYEAR_LIGHTUP2020_LV3 = 10003, // 新春点亮2020-等级3
		kTASKBOXTYPE_2020NEWYEAR_LIGHTUP2020_LV4 = 10004, // 新春点亮2020-等级4
     
		kTASKBOXTYPE_2020NEWYEAR_DAILYTASK_LV1 = 10101, // 新春日常任务-等级1
		kTASKBOXTYPE_2020NEWYEAR_DAILYTASK_LV2 = 10102, // 新春日常任务-等级2
		kTASKBOXTYPE_2020NEWYEAR_DAILYTASK_LV3 = 10103, // 新春日常任务-等级3
		kTASKBOXTYPE_2020NEWYEAR_DAILYTASK_LV4 = 10104, // 新春日常任务-等级4
		kTASKBOXTYPE_2020NEWYEAR_DAILYTASK_LV5 = 10105, // 新春日常任务-等级5
     
		kTASKBOXTYPE_2020NEWYEAR_NEWYEAR_LV1 = 10201, // 2020新年-等级1
		kTASKBOXTYPE_2020NEWYEAR_NEWYEAR_LV2 = 10202, // 2020新年-等级2
		kTASKBOXTYPE_2020NEWYEAR_NEWYEAR_LV3 = 10203, // 2020新年-等级3
		kTASKBOXTYPE_2020NEWYEAR_NEWYEAR_LV4 = 10204, // 2020新年-等级4
		kTASKBOXTYPE_2020NEWYEAR_NEWYEAR_LV5 = 10205, // 2020新年-等级5
     
		kTASKBOXTYPE_2020VALENTINE_DAY_LV1 = 10301, // 2020情人节-等级1
		kTASKBOXTYPE_2020VALENTINE_DAY_LV2 = 10302, // 2020情人节-等级2
		kTASKBOXTYPE_2020VALENTINE_DAY_LV3 = 10303, // 2020情人节-等级3
		kTASKBOXTYPE_2020VALENTINE_DAY_LV4 = 10304, // 2020情人节-等级4
		kTASKBOXTYPE_2020VALENTINE_DAY_LV5 = 10305, // 2020情人节-等级5

        kTASKBOXTYPE_2020_03_LV1 = 10401, // 三月任务-等级1
		kTASKBOXTYPE_2020_03_LV2 = 10402, // 三月任务-等级2
		kTASKBOXTYPE_2020_03_LV3 = 10403, // 三月任务-等级3
		kTASKBOXTYPE_2020_03_LV4 = 10404, // 三月任务-等级4
		kTASKBOXTYPE_2020_03_LV5 = 10405, // 三月任务-等级5

		kTASKBOXTYPE_2020_04_LV1 = 10501, // 四月任务-等级1
		kTASKBOXTYPE_2020_04_LV2 = 10502, // 四月任务-等级2
		kTASKBOXTYPE_2020_04_LV3 = 10503, // 四月任务-等级3
		kTASKBOXTYPE_2020_04_LV4 = 10504, // 四月任务-等级4
		kTASKBOXTYPE_2020_04_LV5 = 10505, // 四月任务-等级5



		/// <summary>
		/// The May groups break the step-of-100 pattern. 10601, 10611 and 10621 share the 106xx
		/// block and are spaced by 10, so adding a sixth level to any of them would collide with
		/// the next group.
		/// </summary>
		kTASKBOXTYPE_2020_05_ID_LV1 = 10601, // 五月非勋章的任务-等级1
		kTASKBOXTYPE_2020_05_ID_LV2 = 10602, // 五月非勋章的任务-等级2
		kTASKBOXTYPE_2020_05_ID_LV3 = 10603, // 五月非勋章的任务-等级3
		kTASKBOXTYPE_2020_05_ID_LV4 = 10604, // 五月非勋章的任务-等级4
		kTASKBOXTYPE_2020_05_ID_LV5 = 10605, // 五月非勋章的任务-等级5


		
		kTASKBOXTYPE_2020_05_ME_LV1 = 10611, // 您的勋章等级势力-等级1
		kTASKBOXTYPE_2020_05_ME_LV2 = 10612, // 您的勋章等级势力-等级2
		kTASKBOXTYPE_2020_05_ME_LV3 = 10613, // 您的勋章等级势力-等级3
		kTASKBOXTYPE_2020_05_ME_LV4 = 10614, // 您的勋章等级势力-等级4
		kTASKBOXTYPE_2020_05_ME_LV5 = 10615, // 您的勋章等级势力-等级5



		kTASKBOXTYPE_2020_05_OTHER_LV1 = 10621, // 3月活动剩余的-等级1
		kTASKBOXTYPE_2020_05_OTHER_LV2 = 10622, // 3月活动剩余的-等级2
		kTASKBOXTYPE_2020_05_OTHER_LV3 = 10623, // 3月活动剩余的-等级3
		kTASKBOXTYPE_2020_05_OTHER_LV4 = 10624, // 3月活动剩余的-等级4
		kTASKBOXTYPE_2020_05_OTHER_LV5 = 10625, // 3月活动剩余的-等级5

        /// <summary>
        /// This noble promotion group continues straight on from 10625 as 10626 to 10630. It does
        /// not start a new block, so levels cannot be appended here without overlapping the July
        /// group's numbering scheme only if extended past 10700.
        /// </summary>
        kTASKBOXTYPE_NOBLE_PROMOTION_LV1 = 10626, // 贵族晋级-等级1
        kTASKBOXTYPE_NOBLE_PROMOTION_LV2 = 10627, // 贵族晋级-等级2
        kTASKBOXTYPE_NOBLE_PROMOTION_LV3 = 10628, // 贵族晋级-等级3
        kTASKBOXTYPE_NOBLE_PROMOTION_LV4 = 10629, // 贵族晋级-等级4
        kTASKBOXTYPE_NOBLE_PROMOTION_LV5 = 10630, // 贵族晋级-等级5

		kTASKBOXTYPE_2020_07_LV1 = 10701, // 七月-等级1
		kTASKBOXTYPE_2020_07_LV2 = 10702, // 七月-等级2
		kTASKBOXTYPE_2020_07_LV3 = 10703, // 七月-等级3
		kTASKBOXTYPE_2020_07_LV4 = 10704, // 七月-等级4
		kTASKBOXTYPE_2020_07_LV5 = 10705, // 七月-等级5

		kTASKBOXTYPE_2020_08_LV1 = 10801, // 八月-等级1
		kTASKBOXTYPE_2020_08_LV2 = 10802, // 八月-等级2
		kTASKBOXTYPE_2020_08_LV3 = 10803, // 八月-等级3
		kTASKBOXTYPE_2020_08_LV4 = 10804, // 八月-等级4
		kTASKBOXTYPE_2020_08_LV5 = 10805, // 八月-等级5

		kTASKBOXTYPE_2020_09_LV1 = 10901, // 九月-等级1
		kTASKBOXTYPE_2020_09_LV2 = 10902, // 九月-等级2
		kTASKBOXTYPE_2020_09_LV3 = 10903, // 九月-等级3
		kTASKBOXTYPE_2020_09_LV4 = 10904, // 九月-等级4
		kTASKBOXTYPE_2020_09_LV5 = 10905, // 九月-等级5

        kTASKBOXTYPE_2020_10_LV1 = 11001, // 十月-等级1
        kTASKBOXTYPE_2020_10_LV2 = 11002, // 十月-等级2
        kTASKBOXTYPE_2020_10_LV3 = 11003, // 十月-等级3
        kTASKBOXTYPE_2020_10_LV4 = 11004, // 十月-等级4
        kTASKBOXTYPE_2020_10_LV5 = 11005, // 十月-等级5
    }

}
