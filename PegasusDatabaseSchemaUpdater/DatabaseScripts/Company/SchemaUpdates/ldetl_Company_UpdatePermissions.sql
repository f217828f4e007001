-- Permissions of table [ldetl]: the roles get no grants beyond their membership.
SELECT ''
