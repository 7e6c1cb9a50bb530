        .386
        .model flat
        .code
_answer proc
        mov eax, 42
        ret
_answer endp
        end
