-- Permissions of table [seqegrp]: the roles get no grants beyond their membership.
SELECT ''
