-- Permissions of table [dmslaprof]: the roles get no grants beyond their membership.
SELECT ''
