/// <summary>
/// Holds a flat table of named integer constants with no other members. Each name is "Id" followed
/// by the constant's own value, so Id2350 is 2350. Because C# requires member names in a class to
/// be unique, no two constants here can share a value. Being const, every value is fixed when the
/// code is compiled and is copied into each place that uses it. They can also appear where C# needs
/// a compile-time constant, such as switch case labels and attribute arguments. The class is
/// internal, so only code in the same assembly can see these names.
/// </summary>
internal class NumericConstants {
    /// <summary>
    /// Keep the naming rule when editing: if this value is changed, the name should change with it,
    /// or the name will state a wrong number. Renaming a constant breaks every place that refers to
    /// it by name. Since const values are copied in at compile time, a changed value reaches
    /// callers only when they are rebuilt.
    /// </summary>
    public const int Id2350 = 2350;

    public const int Id1610 = 1610;

    public const int Id6540 = 6540;

    public const int Id7750 = 7750;

    /// <summary>
    /// A handful of the values are small, such as 10 here. Most values are multiples of ten in the
    /// thousands, but nothing in the class groups or separates the two kinds; they sit side by side
    /// in one list.
    /// </summary>
    public const int Id10 = 10;

    public const int Id10180 = 10180;

    public const int Id2760 = 2760;

    public const int Id8070 = 8070;

    public const int Id2900 = 2900;

    public const int Id7280 = 7280;

    public const int Id12320 = 12320;

    public const int Id9490 = 9490;

    public const int Id9470 = 9470;

    public const int Id9480 = 9480;

    public const int Id11660 = 11660;

    public const int Id7240 = 7240;

    public const int Id7760 = 7760;

    public const int Id7330 = 7330;

    public const int Id5480 = 5480;

    public const int Id14390 = 14390;

    public const int Id2850 = 2850;

    public const int Id8870 = 8870;

    public const int Id8890 = 8890;

    public const int Id2290 = 2290;

    public const int Id1290 = 1290;

    public const int Id7790 = 7790;

    public const int Id9590 = 9590;

    /// <summary>
    /// Declaration order has no effect on const fields, so the out-of-sequence entry inside this
    /// run (4680 between 4590 and 4600) behaves exactly like the others. Sorting or regrouping the
    /// list changes no value and no behaviour.
    /// </summary>
    public const int Id4580 = 4580;

    public const int Id4590 = 4590;

    public const int Id4680 = 4680;

    public const int Id4600 = 4600;

    public const int Id4610 = 4610;

    public const int Id4620 = 4620;

    public const int Id4630 = 4630;

    public const int Id4640 = 4640;

    public const int Id4650 = 4650;

    public const int Id4660 = 4660;

    public const int Id4670 = 4670;

    public const int Id6930 = 6930;

    public const int Id13160 = 13160;

    public const int Id14180 = 14180;

    /// <summary>
    /// 124 is one of the few values that is not a multiple of ten. Nothing in this class treats it
    /// differently; any meaning it carries comes from the code that uses it.
    /// </summary>
    public const int Id124 = 124;

    public const int Id8690 = 8690;

    public const int Id8770 = 8770;

    public const int Id7460 = 7460;

    public const int Id2810 = 2810;

    public const int Id2800 = 2800;

    public const int Id13240 = 13240;

    public const int Id13210 = 13210;

    public const int Id11670 = 11670;

    public const int Id11680 = 11680;

    public const int Id11690 = 11690;

    public const int Id2310 = 2310;

    public const int Id4290 = 4290;

    public const int Id2320 = 2320;

    public const int Id4280 = 4280;

    public const int Id13200 = 13200;

    public const int Id94 = 94;

    public const int Id6900 = 6900;

    public const int Id6910 = 6910;

    public const int Id7150 = 7150;

    public const int Id6920 = 6920;

    public const int Id4450 = 4450;

    public const int Id2180 = 2180;

    public const int Id2210 = 2210;

    public const int Id29 = 29;

    public const int Id8360 = 8360;

    public const int Id1870 = 1870;

    public const int Id8480 = 8480;

    public const int Id650 = 650;

    public const int Id2060 = 2060;

    public const int Id2660 = 2660;

    public const int Id69 = 69;

    public const int Id13930 = 13930;

    public const int Id5100 = 5100;

    public const int Id8110 = 8110;

    public const int Id7810 = 7810;

    public const int Id8700 = 8700;

    public const int Id7540 = 7540;

    public const int Id99 = 99;

    public const int Id85 = 85;

    public const int Id3650 = 3650;

    public const int Id1270 = 1270;

    public const int Id9390 = 9390;

    public const int Id8830 = 8830;

    public const int Id8850 = 8850;

    public const int Id7470 = 7470;

    public const int Id14400 = 14400;

    public const int Id9420 = 9420;

    public const int Id9460 = 9460;

    public const int Id6630 = 6630;

    public const int Id6300 = 6300;

    public const int Id6310 = 6310;

    public const int Id6320 = 6320;

    public const int Id6330 = 6330;

    public const int Id6340 = 6340;

    public const int Id6350 = 6350;

    public const int Id6360 = 6360;

    public const int Id6370 = 6370;

    public const int Id6380 = 6380;

    public const int Id7030 = 7030;

    public const int Id6280 = 6280;

    public const int Id6290 = 6290;

    public const int Id6960 = 6960;

    public const int Id7000 = 7000;

    public const int Id6980 = 6980;

    public const int Id7020 = 7020;

    public const int Id6990 = 6990;

    public const int Id7010 = 7010;

    public const int Id6970 = 6970;

    public const int Id1490 = 1490;

    public const int Id2780 = 2780;

    public const int Id8820 = 8820;

    public const int Id9360 = 9360;

    public const int Id14360 = 14360;

    public const int Id7140 = 7140;

    public const int Id9760 = 9760;

    public const int Id13700 = 13700;

    public const int Id4420 = 4420;

    public const int Id1520 = 1520;

    public const int Id2100 = 2100;

    public const int Id2110 = 2110;

    public const int Id2120 = 2120;

    public const int Id2130 = 2130;

    public const int Id1100 = 1100;

    /// <summary>
    /// Id2 holds the smallest value in the class, 2. The largest is Id14410, so every value lies
    /// between 2 and 14410 inclusive.
    /// </summary>
    public const int Id2 = 2;

    public const int Id12 = 12;

    public const int Id95 = 95;

    public const int Id20 = 20;

    public const int Id9600 = 9600;

    public const int Id107 = 107;

    public const int Id11700 = 11700;

    public const int Id14160 = 14160;

    public const int Id14170 = 14170;

    public const int Id11710 = 11710;

    public const int Id1500 = 1500;

    public const int Id1800 = 1800;

    public const int Id9630 = 9630;

    public const int Id1790 = 1790;

    public const int Id9650 = 9650;

    public const int Id960 = 960;

    public const int Id9690 = 9690;

    public const int Id2540 = 2540;

    public const int Id13260 = 13260;

    public const int Id13270 = 13270;

    public const int Id13280 = 13280;

    public const int Id13290 = 13290;

    public const int Id13300 = 13300;

    public const int Id13310 = 13310;

    public const int Id13320 = 13320;

    public const int Id9720 = 9720;

    public const int Id3130 = 3130;

    public const int Id9640 = 9640;

    public const int Id5050 = 5050;

    public const int Id9540 = 9540;

    public const int Id6790 = 6790;

    public const int Id9910 = 9910;

    public const int Id105 = 105;

    public const int Id11720 = 11720;

    public const int Id250 = 250;

    public const int Id2770 = 2770;

    public const int Id2910 = 2910;

    public const int Id1000 = 1000;

    public const int Id8020 = 8020;

    public const int Id6890 = 6890;

    public const int Id2480 = 2480;

    public const int Id8080 = 8080;

    public const int Id9400 = 9400;

    public const int Id610 = 610;

    public const int Id2560 = 2560;

    public const int Id2440 = 2440;

    public const int Id600 = 600;

    public const int Id1580 = 1580;

    public const int Id11730 = 11730;

    public const int Id11740 = 11740;

    public const int Id11750 = 11750;

    public const int Id10330 = 10330;

    public const int Id10340 = 10340;

    public const int Id10350 = 10350;

    public const int Id10360 = 10360;

    public const int Id10380 = 10380;

    public const int Id10370 = 10370;

    public const int Id10390 = 10390;

    public const int Id10400 = 10400;

    public const int Id10310 = 10310;

    public const int Id10320 = 10320;

    public const int Id10410 = 10410;

    public const int Id10420 = 10420;

    public const int Id10430 = 10430;

    public const int Id10440 = 10440;

    public const int Id10450 = 10450;

    public const int Id10520 = 10520;

    public const int Id10530 = 10530;

    public const int Id10540 = 10540;

    public const int Id10550 = 10550;

    public const int Id10560 = 10560;

    public const int Id10570 = 10570;

    public const int Id10580 = 10580;

    public const int Id10590 = 10590;

    public const int Id10600 = 10600;

    public const int Id10610 = 10610;

    public const int Id10620 = 10620;

    public const int Id10630 = 10630;

    public const int Id10650 = 10650;

    public const int Id10660 = 10660;

    public const int Id10670 = 10670;

    public const int Id10680 = 10680;

    public const int Id10690 = 10690;

    public const int Id10700 = 10700;

    public const int Id10710 = 10710;

    public const int Id10720 = 10720;

    public const int Id10730 = 10730;

    public const int Id10740 = 10740;

    public const int Id10750 = 10750;

    public const int Id10760 = 10760;

    public const int Id10770 = 10770;

    public const int Id10780 = 10780;

    public const int Id10790 = 10790;

    public const int Id10800 = 10800;

    public const int Id11760 = 11760;

    public const int Id10820 = 10820;

    public const int Id10830 = 10830;

    public const int Id10840 = 10840;

    public const int Id10850 = 10850;

    public const int Id10860 = 10860;

    public const int Id10870 = 10870;

    public const int Id10880 = 10880;

    public const int Id10890 = 10890;

    public const int Id10900 = 10900;

    public const int Id10910 = 10910;

    public const int Id10920 = 10920;

    public const int Id10930 = 10930;

    public const int Id10940 = 10940;

    public const int Id10950 = 10950;

    public const int Id10970 = 10970;

    public const int Id10980 = 10980;

    public const int Id10990 = 10990;

    public const int Id11000 = 11000;

    public const int Id11010 = 11010;

    public const int Id11020 = 11020;

    public const int Id11030 = 11030;

    public const int Id11040 = 11040;

    public const int Id11050 = 11050;

    public const int Id11060 = 11060;

    public const int Id11070 = 11070;

    public const int Id11080 = 11080;

    public const int Id11090 = 11090;

    public const int Id11100 = 11100;

    public const int Id5440 = 5440;

    public const int Id7820 = 7820;

    public const int Id7830 = 7830;

    public const int Id8530 = 8530;

    public const int Id8540 = 8540;

    public const int Id6080 = 6080;

    public const int Id6090 = 6090;

    public const int Id6100 = 6100;

    public const int Id6110 = 6110;

    public const int Id6120 = 6120;

    public const int Id6130 = 6130;

    public const int Id6140 = 6140;

    public const int Id6150 = 6150;

    public const int Id8910 = 8910;

    public const int Id8920 = 8920;

    public const int Id9010 = 9010;

    public const int Id14020 = 14020;

    public const int Id9020 = 9020;

    public const int Id14030 = 14030;

    public const int Id6460 = 6460;

    public const int Id6500 = 6500;

    public const int Id7730 = 7730;

    public const int Id8290 = 8290;

    public const int Id9120 = 9120;

    public const int Id9200 = 9200;

    public const int Id9190 = 9190;

    public const int Id4460 = 4460;

    public const int Id4470 = 4470;

    public const int Id4480 = 4480;

    public const int Id4490 = 4490;

    public const int Id7650 = 7650;

    public const int Id7660 = 7660;

    public const int Id4520 = 4520;

    public const int Id7670 = 7670;

    public const int Id4550 = 4550;

    public const int Id13720 = 13720;

    public const int Id14190 = 14190;

    public const int Id14260 = 14260;

    public const int Id14330 = 14330;

    /// <summary>
    /// Id14410 holds 14410, the highest value declared here.
    /// </summary>
    public const int Id14410 = 14410;

    public const int Id14270 = 14270;

    public const int Id13730 = 13730;

    public const int Id14200 = 14200;

    public const int Id14280 = 14280;

    public const int Id13740 = 13740;

    public const int Id14210 = 14210;

    public const int Id14290 = 14290;

    public const int Id13750 = 13750;

    public const int Id14220 = 14220;

    public const int Id14300 = 14300;

    public const int Id13760 = 13760;

    public const int Id14230 = 14230;

    public const int Id14310 = 14310;

    public const int Id13770 = 13770;

    public const int Id14240 = 14240;

    public const int Id14320 = 14320;

    public const int Id13780 = 13780;

    public const int Id14250 = 14250;

    public const int Id14340 = 14340;

    public const int Id12350 = 12350;

    public const int Id12360 = 12360;

    public const int Id12370 = 12370;

    public const int Id12380 = 12380;

    public const int Id12390 = 12390;

    public const int Id12400 = 12400;

    public const int Id12410 = 12410;

    public const int Id12420 = 12420;

    public const int Id12430 = 12430;

    public const int Id13860 = 13860;

    public const int Id13870 = 13870;

    public const int Id13880 = 13880;

    public const int Id13890 = 13890;

    public const int Id13900 = 13900;

    public const int Id13910 = 13910;

    public const int Id13920 = 13920;

    public const int Id3680 = 3680;

    public const int Id3690 = 3690;

    public const int Id6170 = 6170;

    public const int Id5420 = 5420;

    public const int Id5450 = 5450;

    public const int Id9110 = 9110;

    public const int Id11770 = 11770;

    public const int Id2550 = 2550;

    public const int Id1030 = 1030;

    public const int Id1530 = 1530;

    public const int Id8180 = 8180;

    public const int Id2400 = 2400;

    public const int Id9700 = 9700;

    public const int Id2430 = 2430;

    public const int Id2380 = 2380;

    public const int Id2420 = 2420;

    public const int Id2390 = 2390;

    public const int Id2410 = 2410;

    public const int Id7070 = 7070;

    public const int Id11780 = 11780;

    public const int Id3470 = 3470;

    public const int Id3500 = 3500;

    public const int Id9510 = 9510;

    public const int Id13140 = 13140;

    public const int Id13150 = 13150;

    public const int Id8060 = 8060;

    public const int Id12290 = 12290;

    public const int Id11790 = 11790;

    public const int Id11800 = 11800;

    public const int Id11810 = 11810;

    public const int Id11820 = 11820;

    public const int Id11830 = 11830;

    public const int Id13590 = 13590;

    public const int Id11840 = 11840;

    public const int Id11850 = 11850;

    public const int Id11860 = 11860;

    public const int Id11870 = 11870;

    public const int Id13610 = 13610;

    public const int Id5370 = 5370;

    public const int Id6730 = 6730;

    public const int Id7160 = 7160;

    public const int Id7260 = 7260;

    public const int Id6400 = 6400;

    public const int Id6410 = 6410;

    public const int Id6420 = 6420;

    public const int Id6430 = 6430;

    public const int Id6440 = 6440;

    public const int Id6450 = 6450;

    public const int Id6390 = 6390;

    public const int Id11880 = 11880;

    public const int Id11890 = 11890;

    public const int Id11900 = 11900;

    public const int Id11910 = 11910;

    public const int Id11920 = 11920;

    public const int Id11930 = 11930;

    public const int Id11940 = 11940;

    public const int Id11950 = 11950;

    public const int Id11960 = 11960;

    public const int Id11970 = 11970;

    public const int Id1760 = 1760;

    public const int Id10960 = 10960;

    public const int Id1740 = 1740;

    public const int Id1750 = 1750;

    public const int Id2010 = 2010;

    public const int Id11220 = 11220;

    /// <summary>
    /// From here to Id11310, small values (79, 37, 80 to 84, 130, 25) alternate with values in the
    /// 11200s and 11300s. Each line is still an independent constant; the alternation creates no
    /// link between neighbours that the compiler or runtime can see.
    /// </summary>
    public const int Id79 = 79;

    public const int Id11230 = 11230;

    public const int Id37 = 37;

    public const int Id11320 = 11320;

    public const int Id80 = 80;

    public const int Id11240 = 11240;

    public const int Id81 = 81;

    public const int Id11250 = 11250;

    public const int Id82 = 82;

    public const int Id11260 = 11260;

    public const int Id130 = 130;

    public const int Id11270 = 11270;

    public const int Id83 = 83;

    public const int Id11280 = 11280;

    public const int Id84 = 84;

    public const int Id11290 = 11290;

    public const int Id25 = 25;

    public const int Id11310 = 11310;

    public const int Id3860 = 3860;

    public const int Id3870 = 3870;

    public const int Id3880 = 3880;

    public const int Id3890 = 3890;

    public const int Id3910 = 3910;

    public const int Id3900 = 3900;

    public const int Id3920 = 3920;

    public const int Id12470 = 12470;

    public const int Id13090 = 13090;

    public const int Id13100 = 13100;

    public const int Id13110 = 13110;

    public const int Id13120 = 13120;

    public const int Id13130 = 13130;

    public const int Id12580 = 12580;

    public const int Id12590 = 12590;

    public const int Id12600 = 12600;

    public const int Id12610 = 12610;

    public const int Id12570 = 12570;

    public const int Id12620 = 12620;

    public const int Id12630 = 12630;

    public const int Id12640 = 12640;

    public const int Id12650 = 12650;

    public const int Id12660 = 12660;

    public const int Id12670 = 12670;

    public const int Id12680 = 12680;

    public const int Id12690 = 12690;

    public const int Id12700 = 12700;

    public const int Id13000 = 13000;

    public const int Id13010 = 13010;

    public const int Id13020 = 13020;

    public const int Id13030 = 13030;

    public const int Id13040 = 13040;

    public const int Id13050 = 13050;

    public const int Id13060 = 13060;

    public const int Id13070 = 13070;

    public const int Id13080 = 13080;

    public const int Id7620 = 7620;

    public const int Id7630 = 7630;

    public const int Id7640 = 7640;

    public const int Id12480 = 12480;

    public const int Id12490 = 12490;

    public const int Id12500 = 12500;

    public const int Id12510 = 12510;

    public const int Id12520 = 12520;

    public const int Id12530 = 12530;

    public const int Id12540 = 12540;

    public const int Id12550 = 12550;

    public const int Id12560 = 12560;

    public const int Id11550 = 11550;

    public const int Id11560 = 11560;

    public const int Id11650 = 11650;

    public const int Id11570 = 11570;

    public const int Id11580 = 11580;

    public const int Id11590 = 11590;

    public const int Id11600 = 11600;

    public const int Id11610 = 11610;

    public const int Id11620 = 11620;

    public const int Id11630 = 11630;

    public const int Id11640 = 11640;

    public const int Id2500 = 2500;

    public const int Id11440 = 11440;

    public const int Id11450 = 11450;

    public const int Id11540 = 11540;

    public const int Id11460 = 11460;

    public const int Id11470 = 11470;

    public const int Id11480 = 11480;

    public const int Id11490 = 11490;

    public const int Id11500 = 11500;

    public const int Id11510 = 11510;

    public const int Id11520 = 11520;

    public const int Id11530 = 11530;

    public const int Id12950 = 12950;

    public const int Id12960 = 12960;

    public const int Id12970 = 12970;

    public const int Id12980 = 12980;

    public const int Id12990 = 12990;

    public const int Id12860 = 12860;

    public const int Id12870 = 12870;

    public const int Id12880 = 12880;

    public const int Id12890 = 12890;

    public const int Id12900 = 12900;

    public const int Id12910 = 12910;

    public const int Id12920 = 12920;

    public const int Id12930 = 12930;

    public const int Id12940 = 12940;

    public const int Id1990 = 1990;

    public const int Id4020 = 4020;

    public const int Id4030 = 4030;

    public const int Id4040 = 4040;

    public const int Id4010 = 4010;

    public const int Id4000 = 4000;

    public const int Id4090 = 4090;

    public const int Id4100 = 4100;

    public const int Id4120 = 4120;

    public const int Id4130 = 4130;

    public const int Id7550 = 7550;

    public const int Id7560 = 7560;

    public const int Id7570 = 7570;

    public const int Id7580 = 7580;

    public const int Id7590 = 7590;

    public const int Id11110 = 11110;

    public const int Id11120 = 11120;

    public const int Id11210 = 11210;

    public const int Id11130 = 11130;

    public const int Id11140 = 11140;

    public const int Id11150 = 11150;

    public const int Id11160 = 11160;

    public const int Id11170 = 11170;

    public const int Id11180 = 11180;

    public const int Id11190 = 11190;

    public const int Id11200 = 11200;

    public const int Id11330 = 11330;

    public const int Id11340 = 11340;

    public const int Id11430 = 11430;

    public const int Id11350 = 11350;

    public const int Id11360 = 11360;

    public const int Id11370 = 11370;

    public const int Id11380 = 11380;

    public const int Id11390 = 11390;

    public const int Id11400 = 11400;

    public const int Id11410 = 11410;

    public const int Id11420 = 11420;

    public const int Id13530 = 13530;

    public const int Id2040 = 2040;

    /// <summary>
    /// 153 to 156 form a run of consecutive integers, unlike the steps of ten used by most of the
    /// list. Consecutive values like these need care when adding new entries, because a new name
    /// that would repeat one of them cannot be declared in this class.
    /// </summary>
    public const int Id153 = 153;

    public const int Id154 = 154;

    public const int Id155 = 155;

    public const int Id156 = 156;

    public const int Id2020 = 2020;

    /// <summary>
    /// The run from 131 to 139 leaves out 137, and 130 is declared separately further up. A
    /// reference to Id137 in this class would not compile.
    /// </summary>
    public const int Id131 = 131;

    public const int Id132 = 132;

    public const int Id133 = 133;

    public const int Id134 = 134;

    public const int Id135 = 135;

    public const int Id136 = 136;

    public const int Id138 = 138;

    public const int Id139 = 139;

    public const int Id4360 = 4360;

    public const int Id11300 = 11300;

    public const int Id7600 = 7600;

    public const int Id7610 = 7610;

    public const int Id3930 = 3930;

    public const int Id4140 = 4140;

    public const int Id4080 = 4080;

    public const int Id7130 = 7130;

    public const int Id1720 = 1720;

    public const int Id5400 = 5400;

    public const int Id3850 = 3850;

    public const int Id1330 = 1330;

    /// <summary>
    /// 140 to 146 follow directly after the 131 to 139 run, again in steps of one rather than ten.
    /// </summary>
    public const int Id140 = 140;

    public const int Id141 = 141;

    public const int Id142 = 142;

    public const int Id143 = 143;

    public const int Id144 = 144;

    public const int Id145 = 145;

    public const int Id146 = 146;

    public const int Id3330 = 3330;

    public const int Id4190 = 4190;

    public const int Id5430 = 5430;

    public const int Id108 = 108;

    public const int Id12780 = 12780;

    public const int Id12790 = 12790;

    public const int Id12800 = 12800;

    public const int Id12810 = 12810;

    public const int Id12820 = 12820;

    public const int Id12830 = 12830;

    public const int Id12840 = 12840;

    public const int Id12850 = 12850;

    public const int Id13230 = 13230;

    public const int Id13220 = 13220;

    public const int Id40 = 40;

    public const int Id9670 = 9670;

    public const int Id3390 = 3390;

    public const int Id7250 = 7250;

    public const int Id13810 = 13810;

    public const int Id13790 = 13790;

    public const int Id5460 = 5460;

    public const int Id3190 = 3190;

    public const int Id3280 = 3280;

    public const int Id9270 = 9270;

    public const int Id2520 = 2520;

    public const int Id2680 = 2680;

    public const int Id2670 = 2670;

    public const int Id8300 = 8300;

    public const int Id8370 = 8370;

    public const int Id8310 = 8310;

    public const int Id8320 = 8320;

    public const int Id8330 = 8330;

    public const int Id8340 = 8340;

    public const int Id2590 = 2590;

    public const int Id2620 = 2620;

    public const int Id2640 = 2640;

    public const int Id2580 = 2580;

    public const int Id8810 = 8810;

    public const int Id8190 = 8190;

    public const int Id1040 = 1040;

    public const int Id2860 = 2860;

    public const int Id2870 = 2870;

    public const int Id2920 = 2920;

    public const int Id9880 = 9880;

    public const int Id13540 = 13540;

    public const int Id13940 = 13940;

    public const int Id13950 = 13950;

    public const int Id3320 = 3320;

    public const int Id8410 = 8410;

    public const int Id8380 = 8380;

    public const int Id8390 = 8390;

    public const int Id8400 = 8400;

    public const int Id8430 = 8430;

    public const int Id8420 = 8420;

    public const int Id6520 = 6520;

    public const int Id7740 = 7740;

    public const int Id5110 = 5110;

    public const int Id11980 = 11980;

    public const int Id11990 = 11990;

    public const int Id930 = 930;

    public const int Id9660 = 9660;

    public const int Id2630 = 2630;

    public const int Id7940 = 7940;

    public const int Id1300 = 1300;

    public const int Id10120 = 10120;

    public const int Id13970 = 13970;

    public const int Id13990 = 13990;

    public const int Id13980 = 13980;

    public const int Id10190 = 10190;

    public const int Id510 = 510;

    public const int Id13170 = 13170;

    public const int Id8130 = 8130;

    public const int Id8120 = 8120;

    public const int Id8160 = 8160;

    public const int Id8150 = 8150;

    public const int Id12000 = 12000;

    public const int Id5330 = 5330;

    public const int Id13190 = 13190;

    public const int Id9300 = 9300;

    public const int Id8730 = 8730;

    public const int Id1880 = 1880;

    public const int Id730 = 730;

    public const int Id680 = 680;

    public const int Id8490 = 8490;

    public const int Id1770 = 1770;

    public const int Id9620 = 9620;

    public const int Id1940 = 1940;

    public const int Id1930 = 1930;

    public const int Id2600 = 2600;

    public const int Id5120 = 5120;

    public const int Id1730 = 1730;

    public const int Id8140 = 8140;

    public const int Id8010 = 8010;

    public const int Id8000 = 8000;

    public const int Id8170 = 8170;

    public const int Id10110 = 10110;

    public const int Id126 = 126;

    public const int Id4260 = 4260;

    public const int Id12010 = 12010;

    public const int Id5200 = 5200;

    public const int Id5210 = 5210;

    public const int Id5300 = 5300;

    public const int Id5220 = 5220;

    public const int Id5230 = 5230;

    public const int Id5240 = 5240;

    public const int Id5250 = 5250;

    public const int Id5260 = 5260;

    public const int Id5270 = 5270;

    public const int Id5280 = 5280;

    public const int Id5290 = 5290;

    public const int Id10140 = 10140;

    public const int Id3540 = 3540;

    public const int Id4790 = 4790;

    public const int Id4800 = 4800;

    public const int Id4880 = 4880;

    public const int Id4890 = 4890;

    public const int Id4810 = 4810;

    public const int Id4820 = 4820;

    public const int Id4830 = 4830;

    public const int Id4840 = 4840;

    public const int Id4850 = 4850;

    public const int Id4860 = 4860;

    public const int Id4900 = 4900;

    public const int Id4870 = 4870;

    public const int Id4210 = 4210;

    public const int Id4220 = 4220;

    public const int Id6880 = 6880;

    /// <summary>
    /// Id10000 holds 10000. Its neighbours are 6880 and 10060, so values from far apart ranges sit
    /// next to each other throughout the file.
    /// </summary>
    public const int Id10000 = 10000;

    public const int Id10060 = 10060;

    public const int Id6870 = 6870;

    public const int Id9990 = 9990;

    public const int Id10050 = 10050;

    public const int Id6860 = 6860;

    public const int Id9980 = 9980;

    public const int Id10040 = 10040;

    public const int Id6780 = 6780;

    public const int Id9900 = 9900;

    public const int Id9810 = 9810;

    public const int Id6800 = 6800;

    public const int Id9920 = 9920;

    public const int Id6720 = 6720;

    public const int Id9840 = 9840;

    public const int Id6770 = 6770;

    public const int Id9890 = 9890;

    public const int Id9860 = 9860;

    public const int Id6760 = 6760;

    public const int Id9850 = 9850;

    public const int Id6700 = 6700;

    public const int Id9820 = 9820;

    public const int Id9870 = 9870;

    public const int Id9930 = 9930;

    public const int Id6710 = 6710;

    public const int Id9830 = 9830;

    public const int Id1070 = 1070;

    public const int Id13670 = 13670;

    public const int Id3380 = 3380;

    public const int Id1620 = 1620;

    public const int Id1650 = 1650;

    public const int Id1640 = 1640;

    public const int Id123 = 123;

    public const int Id86 = 86;

    public const int Id4300 = 4300;

    public const int Id13570 = 13570;

    public const int Id13800 = 13800;

    public const int Id12020 = 12020;

    public const int Id6950 = 6950;

    public const int Id12030 = 12030;

    public const int Id950 = 950;

    public const int Id9680 = 9680;

    public const int Id8240 = 8240;

    public const int Id106 = 106;

    public const int Id101 = 101;

    public const int Id2490 = 2490;

    public const int Id1970 = 1970;

    public const int Id12040 = 12040;

    public const int Id520 = 520;

    public const int Id2340 = 2340;

    public const int Id4910 = 4910;

    public const int Id9730 = 9730;

    public const int Id7060 = 7060;

    public const int Id9350 = 9350;

    public const int Id14350 = 14350;

    public const int Id8450 = 8450;

    public const int Id8250 = 8250;

    public const int Id9440 = 9440;

    public const int Id7340 = 7340;

    public const int Id91 = 91;

    public const int Id7500 = 7500;

    public const int Id5170 = 5170;

    public const int Id8510 = 8510;

    public const int Id8520 = 8520;

    public const int Id160 = 160;

    public const int Id1130 = 1130;

    public const int Id1910 = 1910;

    public const int Id5160 = 5160;

    public const int Id125 = 125;

    public const int Id10230 = 10230;

    public const int Id103 = 103;

    public const int Id10240 = 10240;

    public const int Id122 = 122;

    public const int Id2690 = 2690;

    public const int Id9330 = 9330;

    public const int Id10200 = 10200;

    public const int Id13490 = 13490;

    public const int Id13500 = 13500;

    public const int Id13510 = 13510;

    public const int Id13520 = 13520;

    public const int Id13450 = 13450;

    public const int Id13460 = 13460;

    public const int Id13470 = 13470;

    public const int Id13480 = 13480;

    public const int Id13410 = 13410;

    public const int Id13420 = 13420;

    public const int Id13430 = 13430;

    public const int Id13440 = 13440;

    public const int Id14150 = 14150;

    public const int Id540 = 540;

    public const int Id530 = 530;

    public const int Id12050 = 12050;

    public const int Id11 = 11;

    public const int Id9710 = 9710;

    public const int Id5140 = 5140;

    public const int Id1140 = 1140;

    public const int Id1890 = 1890;

    public const int Id740 = 740;

    public const int Id690 = 690;

    public const int Id1060 = 1060;

    public const int Id1020 = 1020;

    public const int Id7390 = 7390;

    public const int Id10100 = 10100;

    public const int Id9310 = 9310;

    public const int Id7450 = 7450;

    public const int Id12060 = 12060;

    public const int Id12070 = 12070;

    public const int Id4200 = 4200;

    public const int Id12080 = 12080;

    public const int Id13660 = 13660;

    public const int Id8790 = 8790;

    public const int Id8840 = 8840;

    public const int Id8880 = 8880;

    public const int Id9320 = 9320;

    public const int Id13630 = 13630;

    public const int Id4310 = 4310;

    public const int Id12450 = 12450;

    public const int Id3170 = 3170;

    public const int Id5350 = 5350;

    public const int Id8050 = 8050;

    public const int Id13550 = 13550;

    public const int Id7490 = 7490;

    public const int Id100 = 100;

    public const int Id12090 = 12090;

    public const int Id12100 = 12100;

    public const int Id12110 = 12110;

    public const int Id12120 = 12120;

    public const int Id12130 = 12130;

    public const int Id13580 = 13580;

    public const int Id12140 = 12140;

    public const int Id12150 = 12150;

    public const int Id12160 = 12160;

    public const int Id12170 = 12170;

    public const int Id13600 = 13600;

    public const int Id7360 = 7360;

    public const int Id7080 = 7080;

    public const int Id3100 = 3100;

    public const int Id3160 = 3160;

    public const int Id3090 = 3090;

    public const int Id3150 = 3150;

    public const int Id3070 = 3070;

    public const int Id3060 = 3060;

    public const int Id3140 = 3140;

    public const int Id3180 = 3180;

    public const int Id2840 = 2840;

    public const int Id580 = 580;

    public const int Id5130 = 5130;

    public const int Id13960 = 13960;

    public const int Id8500 = 8500;

    public const int Id2470 = 2470;

    public const int Id7520 = 7520;

    public const int Id8 = 8;

    public const int Id7290 = 7290;

    public const int Id7210 = 7210;

    public const int Id14010 = 14010;

    public const int Id4170 = 4170;

    public const int Id7090 = 7090;

    public const int Id10160 = 10160;

    public const int Id10150 = 10150;

    public const int Id10170 = 10170;

    public const int Id2880 = 2880;

    public const int Id2890 = 2890;

    public const int Id620 = 620;

    public const int Id7440 = 7440;

    public const int Id7480 = 7480;

    public const int Id4560 = 4560;

    public const int Id7170 = 7170;

    public const int Id12230 = 12230;

    public const int Id9750 = 9750;

    public const int Id13840 = 13840;

    public const int Id7300 = 7300;

    public const int Id7220 = 7220;

    public const int Id3340 = 3340;

    public const int Id5600 = 5600;

    public const int Id3460 = 3460;

    public const int Id9970 = 9970;

    public const int Id10030 = 10030;

    public const int Id6680 = 6680;

    public const int Id9800 = 9800;

    public const int Id3300 = 3300;

    public const int Id4160 = 4160;

    public const int Id5390 = 5390;

    public const int Id5380 = 5380;

    public const int Id4180 = 4180;

    public const int Id13690 = 13690;

    public const int Id8270 = 8270;

    public const int Id10250 = 10250;

    public const int Id2510 = 2510;

    public const int Id10510 = 10510;

    public const int Id4920 = 4920;

    public const int Id8860 = 8860;

    public const int Id8900 = 8900;

    public const int Id9340 = 9340;

    public const int Id13650 = 13650;

    public const int Id13850 = 13850;

    public const int Id8210 = 8210;

    public const int Id6850 = 6850;

    public const int Id3220 = 3220;

    public const int Id9610 = 9610;

    public const int Id9780 = 9780;

    public const int Id10010 = 10010;

    public const int Id6830 = 6830;

    public const int Id9950 = 9950;

    public const int Id9770 = 9770;

    public const int Id2230 = 2230;

    public const int Id6840 = 6840;

    public const int Id9960 = 9960;

    public const int Id6670 = 6670;

    public const int Id9790 = 9790;

    public const int Id4270 = 4270;

    public const int Id2250 = 2250;

    public const int Id2280 = 2280;

    public const int Id10020 = 10020;

    public const int Id7100 = 7100;

    public const int Id9290 = 9290;

    public const int Id92 = 92;

    public const int Id9520 = 9520;

    public const int Id9530 = 9530;

    public const int Id7950 = 7950;

    public const int Id8200 = 8200;

    public const int Id2790 = 2790;

    public const int Id2820 = 2820;

    public const int Id8350 = 8350;

    public const int Id1590 = 1590;

    public const int Id2450 = 2450;

    public const int Id1600 = 1600;

    public const int Id96 = 96;

    public const int Id1900 = 1900;

    public const int Id2710 = 2710;

    public const int Id7700 = 7700;

    public const int Id1630 = 1630;

    public const int Id12190 = 12190;

    public const int Id420 = 420;

    public const int Id8930 = 8930;

    public const int Id9030 = 9030;

    public const int Id14040 = 14040;

    public const int Id12300 = 12300;

    public const int Id12310 = 12310;

    public const int Id8780 = 8780;

    public const int Id8800 = 8800;

    public const int Id5570 = 5570;

    public const int Id8230 = 8230;

    public const int Id13560 = 13560;

    public const int Id8220 = 8220;

    public const int Id5320 = 5320;

    public const int Id1150 = 1150;

    public const int Id1920 = 1920;

    public const int Id750 = 750;

    public const int Id660 = 660;

    public const int Id5150 = 5150;

    public const int Id12200 = 12200;

    public const int Id5030 = 5030;

    public const int Id9570 = 9570;

    public const int Id5010 = 5010;

    public const int Id9560 = 9560;

    public const int Id5040 = 5040;

    public const int Id9580 = 9580;

    public const int Id7510 = 7510;

    public const int Id13680 = 13680;

    public const int Id3120 = 3120;

    public const int Id5360 = 5360;

    public const int Id3370 = 3370;

    public const int Id13620 = 13620;

    public const int Id13640 = 13640;

    public const int Id8040 = 8040;

    public const int Id5640 = 5640;

    public const int Id9410 = 9410;

    public const int Id1160 = 1160;

    public const int Id9450 = 9450;

    public const int Id98 = 98;

    public const int Id12440 = 12440;

    public const int Id7840 = 7840;

    public const int Id8550 = 8550;

    public const int Id7400 = 7400;

    public const int Id9130 = 9130;

    public const int Id9210 = 9210;

    public const int Id9140 = 9140;

    public const int Id9220 = 9220;

    public const int Id7410 = 7410;

    public const int Id7850 = 7850;

    public const int Id8560 = 8560;

    public const int Id6530 = 6530;

    public const int Id7800 = 7800;

    public const int Id7880 = 7880;

    public const int Id7890 = 7890;

    public const int Id7900 = 7900;

    public const int Id7910 = 7910;

    public const int Id8950 = 8950;

    public const int Id9050 = 9050;

    public const int Id14060 = 14060;

    public const int Id9150 = 9150;

    public const int Id9230 = 9230;

    public const int Id8570 = 8570;

    public const int Id7860 = 7860;

    public const int Id7420 = 7420;

    public const int Id7770 = 7770;

    public const int Id9160 = 9160;

    public const int Id8580 = 8580;

    public const int Id7430 = 7430;

    public const int Id7870 = 7870;

    public const int Id7920 = 7920;

    public const int Id9240 = 9240;

    public const int Id8960 = 8960;

    public const int Id9060 = 9060;

    public const int Id14070 = 14070;

    public const int Id7780 = 7780;

    public const int Id8440 = 8440;

    public const int Id9170 = 9170;

    public const int Id7930 = 7930;

    public const int Id8590 = 8590;

    public const int Id8970 = 8970;

    public const int Id9070 = 9070;

    public const int Id14080 = 14080;

    public const int Id8980 = 8980;

    public const int Id9080 = 9080;

    public const int Id14090 = 14090;

    public const int Id9180 = 9180;

    public const int Id8600 = 8600;

    public const int Id6470 = 6470;

    public const int Id8990 = 8990;

    public const int Id9090 = 9090;

    public const int Id14100 = 14100;

    public const int Id8610 = 8610;

    public const int Id8620 = 8620;

    public const int Id9100 = 9100;

    public const int Id14110 = 14110;

    public const int Id9000 = 9000;

    public const int Id6490 = 6490;

    /// <summary>
    /// From here, values 290 to 360 in steps of ten are declared, split by 8940, 9040 and 14050
    /// after 300.
    /// </summary>
    public const int Id290 = 290;

    public const int Id300 = 300;

    public const int Id8940 = 8940;

    public const int Id9040 = 9040;

    public const int Id14050 = 14050;

    public const int Id310 = 310;

    public const int Id320 = 320;

    public const int Id330 = 330;

    public const int Id340 = 340;

    public const int Id350 = 350;

    public const int Id360 = 360;

    public const int Id10130 = 10130;

    public const int Id3290 = 3290;

    public const int Id3400 = 3400;

    public const int Id4320 = 4320;

    public const int Id7990 = 7990;

    public const int Id7980 = 7980;

    public const int Id13180 = 13180;

    public const int Id9550 = 9550;

    public const int Id7040 = 7040;

    public const int Id89 = 89;

    public const int Id13330 = 13330;

    public const int Id13340 = 13340;

    public const int Id13350 = 13350;

    public const int Id13360 = 13360;

    public const int Id13370 = 13370;

    public const int Id13380 = 13380;

    public const int Id13390 = 13390;

    public const int Id8720 = 8720;

    public const int Id8710 = 8710;

    public const int Id8740 = 8740;

    public const int Id1950 = 1950;

    public const int Id1960 = 1960;

    public const int Id9370 = 9370;

    public const int Id14370 = 14370;

    public const int Id5180 = 5180;

    public const int Id2930 = 2930;

    public const int Id14140 = 14140;

    public const int Id14130 = 14130;

    public const int Id14120 = 14120;

    public const int Id5490 = 5490;

    public const int Id9430 = 9430;

    public const int Id2530 = 2530;

    public const int Id2720 = 2720;

    public const int Id2700 = 2700;

    public const int Id6820 = 6820;

    public const int Id9940 = 9940;

    public const int Id9380 = 9380;

    public const int Id14380 = 14380;

    public const int Id8470 = 8470;

    public const int Id1860 = 1860;

    public const int Id640 = 640;

    public const int Id6070 = 6070;

    public const int Id6060 = 6060;

    public const int Id3490 = 3490;

    public const int Id3200 = 3200;

    public const int Id2460 = 2460;

    public const int Id13830 = 13830;

    public const int Id4440 = 4440;

    public const int Id2190 = 2190;

    public const int Id2200 = 2200;

    public const int Id8750 = 8750;

    public const int Id6940 = 6940;

    public const int Id3630 = 3630;

    public const int Id8280 = 8280;

    public const int Id5920 = 5920;

    public const int Id5910 = 5910;

    public const int Id6010 = 6010;

    public const int Id7690 = 7690;

    public const int Id5990 = 5990;

    public const int Id6050 = 6050;

    public const int Id6040 = 6040;

    public const int Id6020 = 6020;

    public const int Id5970 = 5970;

    public const int Id5930 = 5930;

    public const int Id7710 = 7710;

    public const int Id5960 = 5960;

    public const int Id5980 = 5980;

    public const int Id6030 = 6030;

    public const int Id7680 = 7680;

    public const int Id6000 = 6000;

    public const int Id5580 = 5580;

    public const int Id7720 = 7720;

    public const int Id10090 = 10090;

    public const int Id14000 = 14000;

    public const int Id12210 = 12210;

    public const int Id1540 = 1540;

    /// <summary>
    /// 440 to 490 are declared here in mixed order (460, 480, 470, 450, 440, 490). As with the rest
    /// of the class, the order of the lines carries no meaning.
    /// </summary>
    public const int Id460 = 460;

    public const int Id480 = 480;

    public const int Id470 = 470;

    public const int Id450 = 450;

    public const int Id440 = 440;

    public const int Id490 = 490;

    public const int Id10470 = 10470;

    public const int Id12260 = 12260;

    public const int Id10500 = 10500;

    public const int Id12240 = 12240;

    public const int Id10480 = 10480;

    public const int Id12270 = 12270;

    public const int Id10490 = 10490;

    public const int Id12280 = 12280;

    public const int Id12250 = 12250;

    public const int Id9260 = 9260;

    public const int Id9250 = 9250;

    public const int Id13710 = 13710;

    public const int Id9280 = 9280;

    public const int Id7110 = 7110;

    public const int Id3080 = 3080;

    public const int Id13820 = 13820;

    public const int Id7310 = 7310;

    public const int Id7320 = 7320;

    public const int Id8100 = 8100;

    public const int Id12460 = 12460;

    public const int Id7230 = 7230;

    public const int Id7350 = 7350;

    public const int Id7370 = 7370;

    public const int Id3270 = 3270;

    public const int Id2570 = 2570;

    public const int Id3640 = 3640;

    public const int Id5340 = 5340;

    public const int Id12220 = 12220;

    public const int Id3510 = 3510;

    public const int Id3350 = 3350;

    public const int Id4350 = 4350;

    /// <summary>
    /// Id8760 is the last constant in the class. A new constant can go anywhere in the list, as
    /// long as its name and value follow the Id-plus-value rule and the name is not already used.
    /// </summary>
    public const int Id8760 = 8760;
}
