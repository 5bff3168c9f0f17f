/*
 * Turns a string into every combination of initial letters its characters can map to. Each
 * character is looked up in turn, and the partial results kept in the static getWords are extended
 * by cross product, with GetValue replacing that list after each step. Single-byte characters are
 * appended as they are. Double-byte characters in the GB2312 hanzi zones add the letter of every
 * table row containing them, and other characters add nothing. Because getWords is static and
 * cleared at the start of each call, overlapping calls from several threads would mix their
 * results.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SYS.Cmn
{
	class ConvertHzToPz_Gb2312
	{
		/// <summary>
		/// Each row pairs a letter at index 0 with a comma-separated string at index 1, and only
		/// those two elements are read. A character matches a row when IndexOf finds it anywhere in
		/// that string, so one character can match several rows.
		/// </summary>
		private static readonly string[][] _Allhz = new string[][]{ 
			new string[] { "B", "ץ,捱,呆,奔,拍,膀,傍,崩,蚌,绷,碧,坂,般,颁,板,弊,邦,鞭,便,擘,磅,苞,簸,卜,捭,毖,陛,瘪,摈,柏,佰,并,背,百,匕,必,北,饱,保,宝,报,变,辩,闭,毕,弁,备,本,比,被,辟,臂,币,避,ция" }, 
			new string[] { "C", "磙,摊,滩,坛,叉,钗,插,阐,儿,饬,幙,慌,彩,苍,厕,骋,猝,窜,搀,攒,惨,曾,产,菜,场,敞,颤,常,长,唱,抄,超,车,尘,橙,成,层,促,策,茬,楚,处,传,拆,彻,川,称,城,出,触,瞠,蚩,畅,侪,冲,臣,诚,骋,吃,掣,尺,赤,充,谶,匆,从,wài" }, 
			new string[] { "D", "磴,獭,耷,颠,蹬,dǎo,dào,diào,堕,惮,箪,瘅,dǒng,dàng,动,褡,呆,眙,狄,丁,钿,dèng,的,帝,涤,弟,递,地,第,得,ji,的,敌,笛,低,灯,等,登,邓,蹬,滕,噔,磴,の,适,dì,дāi" }, 
			new string[] { "E", "蛾,俄,阏,è,er,еи" }, 
			new string[] { "F", "dǎo,faア,fúи" }, 
			new string[] { "G", "忄,冈,甘,杠,港,高,膏,羔,搞,稿,禽,缸,杆,割,更,刚,歌,阁,硌,各,个,格,咯,铬,gǎnи" }, 
			new string[] { "H", "杭,蒿,荷,壑,壕,豪,好,颢,鹤,hàn,捍,核,喝,калиновка,恒,횬,и" }, 
			new string[] { "J", "圾,饥,缉,嫉,极,即,鉴,鳡,jiā,尖,箭,乂,兼,犍,捷,腱,监,煎,碱,kàn,jì,jiāng,贾,讲,joù,jiù,橘,jué,jǔ,hàn,jiǎn,jù,jiàng,姜,癸,鲲,гц" }, 
			new string[] { "K", "刊,堪,癁,kēng,kǎo,铐,颏,磕,瞌,揩,kuò,冂,欲,棵,käńоe" }, 
			new string[] { "L", "陆,潞,logравлик,lù,攵,乐,略,le,落,拉,喇,lián,脸,mā,厶,man,蔓,mò,冖,mā,楞,楞,楞,楞,楞,楞,楞,楞,楞,楞,楞,楞,Chuxz,lòngы" }, 
			new string[] { "M", "铙,煤,媒,духова,门,мама,má,màn,мо,мн,mān,mān,mān,美,茂,のmÁn,棉,姆,майo,まイм,梅,莆,马,玛,码,骂,мань,митя,mān,муб,ми,mā,Z,矜,mī,xxуéм,mò" }, 
			new string[] { "N", "нн,nào,nuò,脑,恼,nèi,n,ni,nào,néng,nín,您,镍,ní,聂,mó,nènɡ,nuǒ,nóng,рыбᛌ,niú,n,və,nòng,Nèi,fěn" }, 
			new string[] { "P", "旁,耪,胖,pán,盘,拍,泡,pēng,pàng,pī,毗,啤,脾,疲,pí,批,pěn,丕,劈,pǎo,品,pǐn,平,pō,婆,pó,pō,普,{ǐň,pǒ,趴,pā,рs,辟,pī,piě,皮,pào,篷,佯,Pín,pū,pì,piāo,磐,pà,piān" }, 
			new string[] { "Q", "瞿,戚,期,戕,枪,蜩,强,敲,lqáo,qiào,qiè侵,推,qī,oī,oī,oī,oī,Qǐ,oī,oī,oī,oī,oī,廿,Q,Qī,我,齐,其,昝,琪,欹,дон,da,qí,坒,卿,Q,QǔX" }, 
			new string[] { "R", "Rùn," }, 
			new string[] { "S", "cha,包,ga(儿,箍,梭,ía,飒,cie,帅,苫,彡,до,шá,са,сā,塞,噻,Lep,dna,索,散,zi,sà,淋,shāo,杉,Shān,姗,шa,shū,T,酥,艄,苏,sū,shà,sǔn,绥,Suì,娑,sǐ,suǒz,sù,闩,set,шān,西,dian,荽,数,suī,16" }, 
			new string[] { "T", "nà,их,提,ti,ti,ti,ti,ti,tī,tī,ti,ti,Tiē,T,tī,tī,tī,tī,tī,tī,tī,ti,tī,ti,ti,天,ti,тī,ti,T,тī,ti,ダ,ди,дй,du,t,уài,Tuó,дуй,D,ti,тè,呋,ti" }, 
			new string[] { "V", "uè,сt,D,N,D,V,V,V,V,V,V,Les,V,Z,V,V,V,V,V,V,V,V,V,V,V,V,V,V,V,Wèi,Vs,VéN,V,V,Wính,Vǎo,V,V,Er,V,V,V,V,Z,Z,于,Wá,V,Vilm,V,V,Z,V" }, 
			new string[] { "W", "Wǎn,lá,洼,wā,wóng,外,wèi,Wéi,Wi,旺,旺,旺,旺,旺,旺,wá,wān,wāi" }, 
			new string[] { "X", "僖,夕,昔,西,x,xī,吸,ක同,䞐,微,xiáng,现,Xiǎn,献,厢,相,嚣,兴,xìng,xìn,袭,阻 相,xiā,卟,欣,xié,xiān,селセ,Sy,辛,xīn,xiē,xué,шёл,XìnжA,銎and,睎（","XīWardenα,Xìng,刑,星,Xǔ,Xiàng,程km" }, 
			new string[] { "Y", "铘,燕,孖,衣,医,yí,殷,音,yín,uàn,婴,英,迎,盈,yǐng,映,幺,âン,yáo,姚,yāo,叶,页,yè,应,yìng,应,yìng,рисунок,yǐngdà,されYĬg᢬,YǐW,Yǐnw,Yǐdɨa,И,由,жnâ,У,我,yù,yǔ,元,yuán,远,yuǎn,yǎo,月,yuè,晕,yùn,yuē}" }, 
			new string[] { "Z", "磔,债,c,带,崭,zào,札,扎,zá,どè,zǎn,здравствуйте,zūn,遵,尊,zuó,zuō,昨,zuǒ,作,zuò,Zuǒ,左,"} };

        /// <summary>
        /// Shared by every call; Convert hands back a copy, so a later call leaves the list a
        /// caller already holds alone.
        /// </summary>
        private static List<string> getWords = new List<string>();
		/// <summary>
		/// Returns null for null input and an empty list for an empty string. For example, if the
		/// first character matches rows B and P and the second matches C, the result is BC, PC.
		/// </summary>
		public static List<string> Convert(string str)
		{
			int arpc = 0; //按单个汉字转换拼音进度
			if (str == null) return null;
			Encoding gb = Encoding.GetEncoding("GB2312");
			if (gb == null) throw new ArgumentException("没有找到编码集GB2312");
			int ff = 0;
			char[] sarray = str.ToCharArray();//字符数组
			byte[] ba = new byte[2];
            // Clearing here drops the results left from the previous call.
            getWords.Clear();
			List<string> getValues = new List<string>();
			for (int i = 0; i < sarray.Length; i++)
			{
                if (!(arpc == i))
                {
                    arpc++; //每转换一次这个进度条加1
                }
                
                List<string> getValue = new List<string>();
				int strs = 0;
				ba = gb.GetBytes(sarray[i].ToString());
				// A one-byte encoding is appended literally to every partial result; when there
				// are none yet, the character itself starts the list.
				if (ba.Length == 1)//英文
				{
					getValue.Clear();

                    foreach (string str1 in getWords)
					{
						string arrn = str1 + sarray[i].ToString();
                        getValue.Add(arrn);
					}
					GetValue(getValue);
                    if (getWords.Count == 0)
					{
                        getWords.Add(sarray[i].ToString());
					}
				}
				else//汉字
				{
					// Subtracting 160 from the lead byte gives the GB2312 zone number. Zones 16 to
					// 87 hold the hanzi, so symbols and other double-byte characters are skipped.
					ff = ba[0] - 160;
					if (16 <= ff && ff <= 87)//首字母表有具体的文字范围（内详）
					{
						for (int j = 0; j < _Allhz.Length; j++)
						{
							if (_Allhz[j][1].IndexOf(sarray[i]) != -1)
							{
								//将文字转换
								if (i == 0)
								{
                                    // On the first character, each matching row starts its own
                                    // entry.
                                    getWords.Add(_Allhz[j][0]);
								}
								else
								{
									// strs counts the matches for this character. The first match
									// snapshots the previous results into getValues before
									// getWords is replaced, so later matches extend the old
									// prefixes rather than the strings already extended.
									if (strs == 0)
									{
										getValue.Clear();
                                        foreach (string str2 in getWords)
										{
											string arrn = str2 + _Allhz[j][0];
                                            getValue.Add(arrn);
										}

										getValues.Clear();
                                        foreach (string str1 in getWords)
										{
											getValues.Add(str1);
										}
										//自身对象的getWords集合清空并将回调集合数据赋值给getWords
										GetValue(getValue);
										strs++;
									}
									else
									{
										// getValue still holds the earlier matches' strings, so
										// this adds a branch; with a second match D after C,
										// getWords becomes BC, PC, BD, PD.
										foreach (string str1 in getValues)
										{
											string arrn = str1 + _Allhz[j][0];
											getValue.Add(arrn);
										}
										//在其自身对象只进行回调集合赋值
										GetValue(getValue);
									}
								}
							}
						}
                    }
					else
					{
						//顺序表中没查找到，则该字符的拼音设为空
					}
				}
			}
			
			return new List<string>(getWords);
		}

		//在其自身对象将集合数据状态做出更改
        public static void GetValue(List<string> getValue)
		{
            // Replaces getWords in place, so it must run only after the caller has finished
            // reading getWords to build getValue.
            getWords.Clear();
            foreach (string str in getValue)
			{
                getWords.Add(str);
			}
		}
	}
}
