/*
 * Defines the numeric IDs of controls inside common dialog templates and the ordinals of the
 * templates themselves, all as public 16-bit constants. The control IDs are grouped by control
 * kind into contiguous blocks that start at ctlFirst, and each block begins one past the previous
 * block's last ID. A nested class names the colour record type through private static fields. The
 * static constructor runs the System unit's class constructor before the empty auh.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.Runtime.Versioning;
using System.Security;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
	public sealed class Dlgs
	{
		// Constants
		public const UInt16 ctlFirst = 1024; // $400
		/// <summary>
		/// Control IDs fall between ctlFirst and ctlLast, 1024 to 1279 inclusive. The last ID
		/// assigned, scr8 at 1175, leaves 1176 to 1279 unassigned here.
		/// </summary>
		public const UInt16 ctlLast = 1279; // $4ff
		/// <summary>
		/// Push button IDs start at ctlFirst itself, so psh1 equals ctlFirst, and the block holds
		/// sixteen numbers, 1024 to 1039.
		/// </summary>
		public const UInt16 psh1 = 1024; // $400
		public const UInt16 psh2 = 1025; // $401
		public const UInt16 psh3 = 1026; // $402
		public const UInt16 psh4 = 1027; // $403
		public const UInt16 psh5 = 1028; // $404
		public const UInt16 psh6 = 1029; // $405
		public const UInt16 psh7 = 1030; // $406
		public const UInt16 psh8 = 1031; // $407
		public const UInt16 psh9 = 1032; // $408
		public const UInt16 psh10 = 1033; // $409
		public const UInt16 psh11 = 1034; // $40a
		public const UInt16 psh12 = 1035; // $40b
		public const UInt16 psh13 = 1036; // $40c
		public const UInt16 psh14 = 1037; // $40d
		public const UInt16 psh15 = 1038; // $40e
		/// <summary>
		/// pshHelp and psh15 share 1038, so a switch over control IDs cannot have separate cases
		/// for both.
		/// </summary>
		public const UInt16 pshHelp = 1038; // $40e
		/// <summary>
		/// psh16, at 1039, closes the push button block.
		/// </summary>
		public const UInt16 psh16 = 1039; // $40f
		/// <summary>
		/// Check boxes take the next sixteen numbers, 1040 to 1055, starting one past psh16.
		/// </summary>
		public const UInt16 chx1 = 1040; // $410
		public const UInt16 chx2 = 1041; // $411
		public const UInt16 chx3 = 1042; // $412
		public const UInt16 chx4 = 1043; // $413
		public const UInt16 chx5 = 1044; // $414
		public const UInt16 chx6 = 1045; // $415
		public const UInt16 chx7 = 1046; // $416
		public const UInt16 chx8 = 1047; // $417
		public const UInt16 chx9 = 1048; // $418
		public const UInt16 chx10 = 1049; // $419
		public const UInt16 chx11 = 1050; // $41a
		public const UInt16 chx12 = 1051; // $41b
		public const UInt16 chx13 = 1052; // $41c
		public const UInt16 chx14 = 1053; // $41d
		public const UInt16 chx15 = 1054; // $41e
		public const UInt16 chx16 = 1055; // $41f
		/// <summary>
		/// Radio buttons take another block of sixteen, 1056 to 1071.
		/// </summary>
		public const UInt16 rad1 = 1056; // $420
		public const UInt16 rad2 = 1057; // $421
		public const UInt16 rad3 = 1058; // $422
		public const UInt16 rad4 = 1059; // $423
		public const UInt16 rad5 = 1060; // $424
		public const UInt16 rad6 = 1061; // $425
		public const UInt16 rad7 = 1062; // $426
		public const UInt16 rad8 = 1063; // $427
		public const UInt16 rad9 = 1064; // $428
		public const UInt16 rad10 = 1065; // $429
		public const UInt16 rad11 = 1066; // $42a
		public const UInt16 rad12 = 1067; // $42b
		public const UInt16 rad13 = 1068; // $42c
		public const UInt16 rad14 = 1069; // $42d
		public const UInt16 rad15 = 1070; // $42e
		public const UInt16 rad16 = 1071; // $42f
		/// <summary>
		/// Group boxes, frames, rectangles and icons get blocks of four each: grp from 1072, frm
		/// from 1076, rct from 1080 and ico from 1084 to 1087.
		/// </summary>
		public const UInt16 grp1 = 1072; // $430
		public const UInt16 grp2 = 1073; // $431
		public const UInt16 grp3 = 1074; // $432
		public const UInt16 grp4 = 1075; // $433
		public const UInt16 frm1 = 1076; // $434
		public const UInt16 frm2 = 1077; // $435
		public const UInt16 frm3 = 1078; // $436
		public const UInt16 frm4 = 1079; // $437
		public const UInt16 rct1 = 1080; // $438
		public const UInt16 rct2 = 1081; // $439
		public const UInt16 rct3 = 1082; // $43a
		public const UInt16 rct4 = 1083; // $43b
		public const UInt16 ico1 = 1084; // $43c
		public const UInt16 ico2 = 1085; // $43d
		public const UInt16 ico3 = 1086; // $43e
		public const UInt16 ico4 = 1087; // $43f
		/// <summary>
		/// Static text gets the only block of thirty-two, 1088 to 1119; stc32 is 1088 + 31.
		/// </summary>
		public const UInt16 stc1 = 1088; // $440
		public const UInt16 stc2 = 1089; // $441
		public const UInt16 stc3 = 1090; // $442
		public const UInt16 stc4 = 1091; // $443
		public const UInt16 stc5 = 1092; // $444
		public const UInt16 stc6 = 1093; // $445
		public const UInt16 stc7 = 1094; // $446
		public const UInt16 stc8 = 1095; // $447
		public const UInt16 stc9 = 1096; // $448
		public const UInt16 stc10 = 1097; // $449
		public const UInt16 stc11 = 1098; // $44a
		public const UInt16 stc12 = 1099; // $44b
		public const UInt16 stc13 = 1100; // $44c
		public const UInt16 stc14 = 1101; // $44d
		public const UInt16 stc15 = 1102; // $44e
		public const UInt16 stc16 = 1103; // $44f
		public const UInt16 stc17 = 1104; // $450
		public const UInt16 stc18 = 1105; // $451
		public const UInt16 stc19 = 1106; // $452
		public const UInt16 stc20 = 1107; // $453
		public const UInt16 stc21 = 1108; // $454
		public const UInt16 stc22 = 1109; // $455
		public const UInt16 stc23 = 1110; // $456
		public const UInt16 stc24 = 1111; // $457
		public const UInt16 stc25 = 1112; // $458
		public const UInt16 stc26 = 1113; // $459
		public const UInt16 stc27 = 1114; // $45a
		public const UInt16 stc28 = 1115; // $45b
		public const UInt16 stc29 = 1116; // $45c
		public const UInt16 stc30 = 1117; // $45d
		public const UInt16 stc31 = 1118; // $45e
		public const UInt16 stc32 = 1119; // $45f
		/// <summary>
		/// List boxes, combo boxes and edit controls go back to blocks of sixteen: lst 1120 to
		/// 1135, cmb 1136 to 1151 and edt 1152 to 1167.
		/// </summary>
		public const UInt16 lst1 = 1120; // $460
		public const UInt16 lst2 = 1121; // $461
		public const UInt16 lst3 = 1122; // $462
		public const UInt16 lst4 = 1123; // $463
		public const UInt16 lst5 = 1124; // $464
		public const UInt16 lst6 = 1125; // $465
		public const UInt16 lst7 = 1126; // $466
		public const UInt16 lst8 = 1127; // $467
		public const UInt16 lst9 = 1128; // $468
		public const UInt16 lst10 = 1129; // $469
		public const UInt16 lst11 = 1130; // $46a
		public const UInt16 lst12 = 1131; // $46b
		public const UInt16 lst13 = 1132; // $46c
		public const UInt16 lst14 = 1133; // $46d
		public const UInt16 lst15 = 1134; // $46e
		public const UInt16 lst16 = 1135; // $46f
		public const UInt16 cmb1 = 1136; // $470
		public const UInt16 cmb2 = 1137; // $471
		public const UInt16 cmb3 = 1138; // $472
		public const UInt16 cmb4 = 1139; // $473
		public const UInt16 cmb5 = 1140; // $474
		public const UInt16 cmb6 = 1141; // $475
		public const UInt16 cmb7 = 1142; // $476
		public const UInt16 cmb8 = 1143; // $477
		public const UInt16 cmb9 = 1144; // $478
		public const UInt16 cmb10 = 1145; // $479
		public const UInt16 cmb11 = 1146; // $47a
		public const UInt16 cmb12 = 1147; // $47b
		public const UInt16 cmb13 = 1148; // $47c
		public const UInt16 cmb14 = 1149; // $47d
		public const UInt16 cmb15 = 1150; // $47e
		public const UInt16 cmb16 = 1151; // $47f
		public const UInt16 edt1 = 1152; // $480
		public const UInt16 edt2 = 1153; // $481
		public const UInt16 edt3 = 1154; // $482
		public const UInt16 edt4 = 1155; // $483
		public const UInt16 edt5 = 1156; // $484
		public const UInt16 edt6 = 1157; // $485
		public const UInt16 edt7 = 1158; // $486
		public const UInt16 edt8 = 1159; // $487
		public const UInt16 edt9 = 1160; // $488
		public const UInt16 edt10 = 1161; // $489
		public const UInt16 edt11 = 1162; // $48a
		public const UInt16 edt12 = 1163; // $48b
		public const UInt16 edt13 = 1164; // $48c
		public const UInt16 edt14 = 1165; // $48d
		public const UInt16 edt15 = 1166; // $48e
		public const UInt16 edt16 = 1167; // $48f
		/// <summary>
		/// Scroll bars get eight numbers, 1168 to 1175, which ends the control ID blocks.
		/// </summary>
		public const UInt16 scr1 = 1168; // $490
		public const UInt16 scr2 = 1169; // $491
		public const UInt16 scr3 = 1170; // $492
		public const UInt16 scr4 = 1171; // $493
		public const UInt16 scr5 = 1172; // $494
		public const UInt16 scr6 = 1173; // $495
		public const UInt16 scr7 = 1174; // $496
		public const UInt16 scr8 = 1175; // $497
		/// <summary>
		/// Template ordinals begin at 1536, above ctlLast, so they cannot collide with any control
		/// ID defined here.
		/// </summary>
		public const UInt16 FILEOPENORD = 1536; // $600
		public const UInt16 MULTIFILEOPENORD = 1537; // $601
		public const UInt16 PRINTDLGORD = 1538; // $602
		public const UInt16 PRNSETUPDLGORD = 1539; // $603
		public const UInt16 FINDDLGORD = 1540; // $604
		public const UInt16 REPLACEDLGORD = 1541; // $605
		public const UInt16 FONTDLGORD = 1542; // $606
		/// <summary>
		/// FORMATDLGORD31 takes the lower number, 1543, and FORMATDLGORD30 takes the next, 1544.
		/// </summary>
		public const UInt16 FORMATDLGORD31 = 1543; // $607
		public const UInt16 FORMATDLGORD30 = 1544; // $608
		/// <summary>
		/// No constant here takes 1545, and PAGESETUPDLGORD continues at 1546.
		/// </summary>
		public const UInt16 PAGESETUPDLGORD = 1546; // $60a
		public const UInt16 NEWFILEOPENORD = 1547; // $60b

		// Variables
		private static class TypeAliases
		{
			/// <summary>
			/// CRGB is the alias and tagCRGB the record it stands for; the two fields only declare
			/// the names.
			/// </summary>
			private static tagCRGB tagCRGB;
			private static tagCRGB CRGB;
		}

		/// <summary>
		/// Runs only the System unit's class constructor before auh, unlike Cpl and DDEml, which
		/// also start Windows.
		/// </summary>
		static Dlgs()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dlgs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			auh();
		}

		/// <summary>
		/// The body is empty, and the static constructor calls it last.
		/// </summary>
		public static void auh()
		{
		}
	} // Dlgs
} // Elrevia.Vcl.Units
