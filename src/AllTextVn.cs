/*
 * Fills the same inherited static text members as the English init, here with Vietnamese strings,
 * in the same order and with the same array lengths except demo. Concatenations run at assignment
 * time, so money and starPoint come first and the strings built from them freeze their values
 * then. Calling this after AllTextEng.init, or the reverse, overwrites every member, so the last
 * init called decides the language. The eleven planetName entries pair with the eleven inner
 * arrays in description, so those lists have to change together.
 */
using UnityEngine;

public class AllTextVn : AllText {
    /// <summary>
    /// Each call creates new arrays and reassigns every member. References obtained before the call
    /// still point at the previous arrays.
    /// </summary>
    public static void init()
    {
        // Assigned first because tut1, tut3, tut2, the ninth and fifth planet descriptions, the
        // quest labels, itemInfo and several shop texts all splice it in when evaluated.
        money = "Đá Titan";
        // Unlike the English init, tut1 and tut2 here splice in starPoint, so it has to be set
        // before those arrays.
        starPoint = "Star";
        // b0 to b4 hold 3, 6, 5, 3 and 2 lines, matching the English init so the same indices are
        // valid in both.
        b0 = new string[] {
                "Hãy xem hình dáng của nó kìa",
                "Một hành tinh siêu nhỏ",
                "Tìm một chỗ để hạ cánh nào" };
        b1 = new string[] {
                "Wow, một cái cây khổng lồ",
                "Đạn không có tác dụng gì với nó, phải tìm cách nào đó",
                "Nó đang làm gì vậy",
                "Tay của nó đây à? Có thể đây là điểm yếu của nó",
                "Có vẻ nó đang bị thương, hãy đi xem thử nào.",
                "Hạ nó thôi"
                };
        b2 = new string[] {
                "Rất nhiều sinh vật bay trên trời, chỉ có duy nhất 1 con đứng dưới đất",
                "Nó biết bay, không thể bắn được",
                "Nó cứ đi theo mình, hãy tìm cách chạy ra khỏi tầm nhìn của nó, đừng bắn",
                "Nó dừng lại rồi, bắn vào jetpack sau lưng nó, đừng để bị phát hiện",
                "Jetpack sau lưng đã hỏng nó không thể bay nữa, phải tận dụng điểm yếu này"};
        b3 = new string[]{
                "Một con nhện khổng lồ đang di chuyển bên dưới, tìm cách hạ nó nào",
                "Tới gần nó để làm mồi nhử thử xem",
                "Có tác dụng rồi,bắn vào cái càng của nó" };
        b4 = new string[]{
            "Một con thú khổng lồ ,chắc nó là con đầu đàn",
            "Có lẽ con mắt là điểm yếu của nó"};

        // Five zone letters, the same as the English init.
        planetLeve = new string[] { "A", "B", "C", "D", "E" };

        // Five hints against six entries in updateGun, so these arrays are not aligned index for
        // index.
        unlockGunInfo = new string[] { 
             "Hoàn thành Soyama C để mở khóa Shotgun", 
             "Hoàn thành Rodrov B để mở khóa Missile",
             "Hoàn thành Fohiri C để mở khóa Flamegun",
             "Hoàn thành Uprone B để mở khóa Chainsaw",
             "Hoàn thành Susmao B để mở khóa plasma" };



        // Eleven entries, the last two placeholders in Vietnamese. Planet names three to nine are
        // kept as in the English list.
        planetName = new string[] {"Soyama",
        "Rodrov",
        "Fohiri",
        "Glorth",
        "Uprone",
        "Susmao",
        "Theshan",
        "Zunia",
        "Domega",
        "Chưa xác định",
        "Chưa xác định" };


        // Twelve steps, as in English. The eleventh concatenates starPoint, giving "... bạn sẽ
        // nhận được Star tương ứng ...".
        tut1 = new string[]{ 
            "Kéo analog trái để di chuyển",
            "Kéo analog phải để bắn",
            "Thanh máu thể hiện sức mạnh của bạn, đừng để kẻ thù lại gần mình để tránh mất máu",
            "Hãy thu thập mọi " + money + " thấy được trên đường đi, " + money + " được sử dụng để nâng cấp vũ khí",
            "Bạn có thể đổi vũ khí khi cần thiết, hãy nhấn vào Icon vũ khí và chọn vũ khí khác",
            "Các item sẽ hỗ trợ chiến đấu, hãy thử ném lựu đạn bằng cách kéo và thả analog",
            "Dùng item cứu thương để phục hồi máu",
            "Phi thuyền sẽ đến đón bạn sau 1 phút tại vị trí cũ, hãy cố gắng sống sót để trở về hoặc ở lại để tiêu diệt toàn bộ",
            "Đông quá, không thể hạ hết chúng, hãy sử dụng khiêng bào vệ",
            "Vũ khí hỏng hết rồi, nhanh chóng rời khỏi đây, phi thuyền đã đến tại vị trí cũ",
            "Khi hoàn thành một màn chơi, bạn sẽ nhận được "+starPoint+" tương ứng với số nhiệm vụ hoàn thành",
            "Nhấn nút home để trở ra màn hình chính"};

        // A single-line array, so only index 0 exists.
        tut3 = new string[]{
        "Hãy bắt đầu thám hiểm từ hành tinh Soyama, thu thập "+money+" và nâng cấp vũ khí, chúc bạn may mắn"};

        // Twelve steps. starPoint appears twice (first and fourth entries) and money three times,
        // all fixed at assignment.
        tut2 = new string[]{

            "Đây là danh sách hành tinh cần khám phá, bạn sẽ không đến được các hành tinh mới khi chưa đủ "+starPoint,
            "Mỗi hành tinh sẽ có những khu vực khác nhau để mở khóa, nhấn nút mũi tên để đổi khu vực",
            "Để mở khóa một khu vực, hãy hoàn thành màn chơi của khu vực trước đó",
            "Mỗi cấp độ chơi sẽ có 4 nhiệm vụ , số "+starPoint+" đạt được sẽ bằng số nhiệm vụ hoàn thành",
             money + " nhặt được trong quá trình chơi sẽ dùng để nâng cấp vũ khí, hãy nhấn vào nút nâng cấp",
            "Đây là tất cả vũ khí bạn có thể mang theo, vũ khí sẽ được mở khóa trong quá trình chơi",
            "Chọn Upgrade để nâng cấp Laser",
            "Bạn sẽ mất 1 khoảng thời gian chờ để nâng cấp hoàn tất",
            "Nếu chờ quá lâu, bạn có thể dùng " + money + " để nâng cấp nhanh bằng cách nhấn vào đồng đồ đang chạy",
            "Hãy thử mua hoặc nâng cấp item (bạn sẽ không mất thời gian chờ), sau đó trở về màn hình chính",
            "Mỗi khu vực sẽ có yêu cầu mở khóa và 3 cấp độ, cấp độ càng cao, càng kiếm được nhiều "+money+"" ,
            "Tương tự vũ khí, item của bạn cũng có thể update, hãy nhấn vào nút Item"
        };



        // Six entries, the same count as the English updateGun.
        updateGun = new string[]{
            "Nâng cấp Laser để tăng sát thương ,số lượng đạn và tốc độ bắn",
            "Nâng cấp Shotgun để tăng sát thương,số lượng đạn và tốc độ nạp đạn",
            "Nâng cấp Missile để tăng sát thương và tốc độ bắn",
            "Nâng cấp Flame để tăng sát thương và phạm vi bắn",
            "Nâng cấp cưa máy để tăng sát thương",
            "Nâng cấp súng plasma để tăng sát thương và tốc độ nạp đạn"
        };
        // Six lines here, one fewer than the English demo, because the last two English ideas are
        // merged into one line. Readers of demo have to use its Length.
        demo = new string[] {
            "Năm 3020, thiên hà xuất hiện hàng loạt những hành tinh lạ với kích thước tí hon. ",
            "Con người dùng vệ tinh và đã khám phá ra hàng loạt những nguyên liệu quý hiếm trên các hành tinh này",
        "Chúng được gọi là đá Titan, có thể sử dụng cho mục đích năng lượng và chế tạo vũ khí.",
        "Một số tàu do thám đã được cử đến những hành tinh này",
        "nhưng chưa có dấu hiệu trở về",
        "Jonas cũng là một thanh viên tham gia vào cuộc cách mạng tìm kiếm đá Titan, hãy xem điều gì đang xảy ra nào."
        };




        // The planet description arrays keep the English line counts: three lines for most, four
        // for the third, five for the ninth, and four for each placeholder.
        decription1 = new string[]{ "Hành tinh nhỏ có khả năng tích điện,là nơi sống của một loại thú nhỏ",
        "Ngoài khả năng tích điện, những con thú có thể sinh sôi nảy nở ở hành tinh này",
        "Hành tinh nãy có điện trường rất mạnh, phải cẩn thận "};

        decription2 = new string[]{ "Những con thú trên hành tinh này có thể phóng ra điện",
        "Một sinh vật với kích thước lớn đã được phát hiện trên hành tinh này, có thể nó là con mẹ",
        "Vũ khí của con người không thể sử dụng ở hành tinh này do điện trường quá lớn"};

        decription3 = new string[]{ "Những sinh vật nhỏ trên hành tinh này có thể bắn ra năng lượng gây nguy hiểm cho con người",
        "Những loài hoa có khả năng phun lửa phát triển khắp nơi trên hành tinh này",
        "Phát hiện một gốc cây khổng lồ trên hành tinh này, rễ cây bao phủ cả hành tinh chắc là của nó",
        money + " xuất hiện khắp nơi trên hành tinh này đừng dùng hỏa lực vì chúng rất dễ tan biến"};

        decription4 = new string[]{ "Một hành tinh đẹp vô cùng nhưng cũng là nơi ở của một loài sinh vật có một mắt",
        "Những vụ nổ trên hành tinh này được phát hiện là do một loài sinh vật mang theo những quả bom",
        "Cả hai sinh vật nguy hiểm đều xuất hiện trên hành tinh này"};

        decription5 = new string[]{ "Một hành tinh trống trải, nhìn có vẻ rất nguy hiểm",
        "Phát hiện thấy 1 sinh vật biết bay ở hành tinh này,có thể nó là con đầu đàn",
            "Hành tinh này tuy nguy hiểm nhưng có rất nhiều "+money};

        decription6 = new string[]{ "Hành tinh kỳ lạ này nằm sâu trong lòng đất, rất đáng để khám phá",
        "Những sinh vật mang hình dáng đất đá đã chiếm lấy hành tinh này, phải diệt hết chúng",
        "Những khối đá không còn đứng yên một chỗ nữa, chúng có thể di chuyển"};

        decription7 = new string[]{ "Địa hình hành tinh này vô cùng bằng phẳng, cũng là một hành tinh nằm trong lòng đất",
        "Vệ tinh đã tìm thấy một sinh vật khổng lồ tại hành tinh này, hãy cẩn thận",
        "Vũ khí của con người không thể sử dụng ở hành tinh này do điện trường quá lớn"};

        decription8 = new string[]{ "Một hành tinh nguy hiểm với địa hình phức tạp ,là nơi ở của một loài nhện",
        "Độc tố gây chết người được phát hiện bên trong hành tinh này",
        "Một con nhện khổng lồ đang di chuyển trên hành tinhnày, trông thật đáng sợ"};

        decription9 = new string[]{ "Một hành tinh khô cằn với hình dáng của cái bánh donut, rất đáng để khám phá",
        "Vệ tinh phát hiện rất nhiều sinh vật biết bay trên hành tinh này",
        "Hãy cẩn thật những vòi rồng và những sinh vật to lớn trên hành tinh này",
        "Những sinh vật biết bay mang theo thuốc nổ, có lẽ chúng đang muốn tự sát",
        "Một con bạch tuột khổng lồ to bằng cả hành tinh, thật đáng sợ"};

        decription10 = new string[]{ "Unknown",
        "Unknown",
        "Unknown",
        "Unknown"};

        decription11 = new string[]{ "Unknown",
        "Unknown",
        "Unknown",
        "Unknown"};



        // Holds references to the decription arrays, not copies, so description[i] and the
        // matching decriptionN are the same object.
        description = new string[][] { decription1,
        decription2,
        decription3,
        decription4,
        decription5,
        decription6,
        decription7,
        decription9,
        decription8,
        decription10,
        decription11

        };




        // Quest labels in Vietnamese. KHONGBOSOTSAO becomes "Không mất 20 Đá Titan" and ANHETSAO
        // becomes "Nhặt hết Đá Titan".
        SONGSOT = "Chờ phi thuyền đến";
        TIEUDIET = "Tiêu diệt tất cả";
        KHONGSUDUNG = "Không sử dụng CURE";
        TIMHIEUHANHTINH = "Tìm hiểu hành tinh";
        KHONGMATMAU = "Không bị mất máu";
        KHONGDICHUYEN = "Không di chuyển";
        KHONGBOSOTSAO = "Không mất 20 "+money+"";
        ANHETSAO = "Nhặt hết "+money+"";
        TIEUDIETBOSS = "Tiêu diệt Boss";
        TREN80 = "Máu không dưới 70%";
        DONUSEITEM = "Không sử dụng Item";
        DONUSELUUDA = "Không sử dụng lựu đạn";
        DONUSESHIELD = "Không sử dụng Shield ";
        // Five item descriptions; the last one splices in money.
        itemInfo = new string[]{
            "Lựu đạn dùng để gây sát thương ở phạm vi rộng",
            "Dụng cụ dùng để cứu thương khi bị mất máu",
            "Khiêng năng lượng dùng để tránh sát thương của kẻ thù",
            "Bom thời gian sẽ làm chậm mọi thứ xung quanh trong một khoảng thời gian ngắn",
            "Nam châm sẽ hút "+money+" về bạn"
        };



        // The trailing ": " lets a value be appended directly, as in "Nâng cấp ngay: 100".
        updateNow = "Nâng cấp ngay: ";
        upgradeHp = "Nâng cấp HP";
        update = "Nâng cấp";
        // The trailing space on hoanthanh and the leading space on deunlock let a zone name sit
        // between them.
        hoanthanh = "Hoàn thành ";
        deunlock = " để mở khóa màn chơi này";
        getMore = "Kiếm thêm ";
        // Starts with a space and uses starPoint, so getMore + "5" + starPoinUnlock reads "Kiếm
        // thêm 5 Star để mở khóa thành tinh này".
        starPoinUnlock = " "+starPoint+" để mở khóa thành tinh này";
        // shopInfo1 and x2Money_complete are the shop strings that embed money.
        shopInfo1 = "Nhân 2 "+money+" bạn kiếm được";
        shopInfo2 = "Giảm 1/2 thời gian nâng cấp";
        shopInfo3 = "Bỏ quảng cáo";
        gift = "Quà";
        receive = "Bạn nhận được";
        internet = "Không có kết nối Internet";
        tryagain = "Bạn đã không xem hết quảng cáo ,vui lòng thử lại sau 5 phút";
        x2Money_complete = "Bạn sẽ được nhân 2 "+money+" kiếm được ở mỗi màn chơi";
        ads_complete = "Đã bỏ tất cả quảng cáo";
        x2Time_comeplete = "Bạn sẽ giảm 1/2 thời gian nâng cấp máu và vũ khí";
        auto_complete = "Bạn sẽ được dụng chức năng tự động bắn mãi mãi";
        bought = "Đã mua";
        restorePurchase = "Khôi phục thanh toán";
        loginGameCenter = "Bật Game Center trong màn hình chức năng để xem bảng xếp hạng";
        loginPlayGame = "Bật Play Game trong màn hình chức năng để xem bảng xếp hạng";
        // Ends with ": " so the upgraded name can follow.
        updateComplete = "Nâng cấp thành công: ";
        auto_require = "Bạn phải mua item Auto Shoot để tiếp tục sử dụng chức năng này";
        serviceAsk = "Nếu bạn đã từng chơi game trên tài khoản này, vui lòng khởi động lại game để load save game";

        // The currency name is written out rather than built from money, so this text does not
        // follow money.
        adsAsk = "Xem video để nhận đá Titan ngẫu nhiên từ 2000 đến 7000";


    }
}
