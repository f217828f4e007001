-- Permissions of table [seqgrp]: the roles get no grants beyond their membership.
SELECT ''
