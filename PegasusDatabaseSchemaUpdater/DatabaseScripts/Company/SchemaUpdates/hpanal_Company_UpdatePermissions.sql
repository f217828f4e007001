-- Permissions of table [hpanal]: the roles get no grants beyond their membership.
SELECT ''
